/*
 * A settings facade over AppSettingService that loads each setting group lazily. GeneralSetting is
 * fetched from the service on first read and cached here, so later reads return the same object.
 * Because the service also caches by key and saves on each SettingChanged, edits to that object
 * are written back to file storage.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Formula.Core.Extensions;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    public partial class AppSetting
    {
        private readonly AppSettingService _appSettingService;
        private readonly GameSettingHandler _gameSettingHandler;
        private GeneralSetting _generalSetting;
        private AlarmSetting _alarmSetting;
        private ControllerSetting _controllerSetting;
        private IEnumerable<GameSetting> _gameSettings;
        private IsInternetCafe _isInternetCafe;
        private readonly AutorunSetting _autorunSetting;

        public AppSetting(AppSettingService appSettingService)
        {
            _appSettingService = appSettingService;
        }

        /// <summary>
        /// 일반 설정입니다.
        /// </summary>
        public GeneralSetting GeneralSetting
        {
            get
            {
                this.InitializeGeneralSetting();
                return this._generalSetting;
            }
        }

        /// <summary>
        /// Takes the stored general setting, or a fresh one, on first use.
        /// </summary>
        private void InitializeGeneralSetting()
        {
            // Two first reads at once may both call GetSetting, but the service's GetOrAdd hands
            // both the same stored object.
            if (_generalSetting == null)
                _generalSetting = _appSettingService.GetSetting<GeneralSetting>();
        }
    }
}

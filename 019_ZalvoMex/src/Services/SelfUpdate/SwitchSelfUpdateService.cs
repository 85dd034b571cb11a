using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 서버 이전 셀프 업데이트 서비스
    /// </summary>
    public class SwitchSelfUpdateService : SelfUpdateServiceBase, ISwitchSelfUpdateService
    {
        /// <summary>
        /// Restarts the launcher after the switch update completes.
        /// </summary>
        private readonly IDalsaNexManager _dalsaNexManager;
        private readonly IGamePlayManager _gamePlayManager;

        public SwitchSelfUpdateService(SelfUpdateContext selfUpdateContext, ILogHandler logHandler, IPurpleDataManager purpleDataManager,
            IRoleOptionProvider roleOptionProvider, IUpdateInfoChecker updateInfoChecker, PurpleMinorUpdateService purpleMinorUpdateService,
            LauncherAppConfig launcherAppConfig, IDalsaNexManager dalsaNexManager)
            : base(selfUpdateContext, logHandler, purpleDataManager, roleOptionProvider, updateInfoChecker, purpleMinorUpdateService, launcherAppConfig)
        {
            _dalsaNexManager = dalsaNexManager;
        }

        /// <summary>
        /// Turns the launcher's update check to the beta build and runs the launcher's update; once
        /// it ends up to date, the launcher is set to start the updated build.
        /// </summary>
        public async Task StartAsync()
        {
            _dalsaNexManager.UpdateFlag(true);
            if (await RunPurpleUpdateAsync().ConfigureAwait(false))
                _dalsaNexManager.SetDalsaNex(GameId);
        }
    }
}

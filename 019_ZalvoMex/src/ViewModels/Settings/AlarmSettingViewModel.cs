/*
 * Settings page for alarm options, built on SettingViewModelBase over AlarmSetting. It hands the
 * app setting service to that base and stores the box service, a flag and a command field of its
 * own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Formula.Data;
using Formula.Services.Log.Handlers;
using ZalvoMex.Controls;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;

namespace ZalvoMex.ViewModels.Settings
{
    public class AlarmSettingViewModel : SettingViewModelBase<AlarmSetting>
    {
        private readonly IPurpleBoxService _purpleBoxService;
        private bool _showPurpleTalkSetting;
        private ICommand _openWindowsNotificationSettingCommand;

        public AlarmSettingViewModel(AppSettingService appSettingService, IPurpleBoxService purpleBoxService)
            : base(appSettingService)
        {
            _purpleBoxService = purpleBoxService;
        }
    }
}

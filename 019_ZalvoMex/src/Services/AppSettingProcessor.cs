using Formula.Core.Helpers.Win32;
using Formula.Services.Log.Handlers;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Properties;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using Splat;
using System;
using System.Diagnostics;
using Formula.Domain;
using System.Collections.Concurrent;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Applies setting changes; a flag keeps the end-game behavior from running twice at once.
    /// </summary>
    public class AppSettingProcessor
    {
        private readonly AppManager _appManager;
        private readonly AppSetting _appSetting;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly ILogHandler _logHandler;
        private readonly object _lock;
        private readonly ISystemTrayService _systemTrayService;
        private readonly IGameUserContext _gameUserContext;
        private readonly IGamePlayMonitor _gamePlayMonitor;
        /// <summary>
        /// Blocks re-entry while end-game behavior is running.
        /// </summary>
        private bool _isProcessingEndGameAppBehavior;
        private EventHandler<EventArgs> _settingChanged;

        /// <summary>
        /// Takes what the implemented members use; the other collaborators above come in with the
        /// members that need them.
        /// </summary>
        public AppSettingProcessor(AppSetting appSetting, ILogHandler logHandler, ISystemTrayService systemTrayService)
        {
            _appSetting = appSetting;
            _logHandler = logHandler;
            _systemTrayService = systemTrayService;
            _lock = new object();
        }

        /// <summary>
        /// What the launcher does as a game starts, by the general setting: to the tray, minimized
        /// (its main window told to minimize, as its minimize button does), or left open.
        /// </summary>
        public void ProcessStartGameAppBehavior()
        {
            var behavior = _appSetting.GeneralSetting.StartGameAppBehavior;
            _logHandler.WriteLog($"[AppSettingProcessor] start game behavior: {behavior}");
            if (behavior == StartGameAppBehavior.SystemTray)
                _systemTrayService.Minimize();
            else if (behavior == StartGameAppBehavior.Minimize)
                Win32Helper.SendMessage(Process.GetCurrentProcess().MainWindowHandle, Win32MessageCode.WM_SYSCOMMAND, (int)Win32MessageCode.SC_MINIMIZE, IntPtr.Zero);
        }
    }
}

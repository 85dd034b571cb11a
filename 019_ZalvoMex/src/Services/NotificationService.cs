using System;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Notifications;

using Newtonsoft.Json;

using ReactiveUI;
using ReactiveUI.Legacy;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Routes push messages to toasts and the tray, subject to the user's notification setting.
    /// </summary>
    public class NotificationService : INotificationService, IDisposable
    {
        /// <summary>
        /// Screen dimming used while a notification is on screen.
        /// </summary>
        private readonly IDimmingNativeService _dimmingNativeService;
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly ISystemPushMessageService _systemPushMessageService;
        private readonly ISystemTrayService _systemTrayService;
        private bool _disposed;
        /// <summary>
        /// Not readonly, so it can be recreated or released on Dispose.
        /// </summary>
        private ToastNotifier _toastNotifier;

        /// <summary>
        /// Decides which notification kinds are shown.
        /// </summary>
        private readonly NotificationSetting _setting;

        public NotificationService(IDimmingNativeService dimmingNativeService, ILogHandler logHandler, INavigationViewContext navigationViewContext,
            ISystemPushMessageService systemPushMessageService, ISystemTrayService systemTrayService)
        {
            _dimmingNativeService = dimmingNativeService;
            _logHandler = logHandler;
            _navigationViewContext = navigationViewContext;
            _systemPushMessageService = systemPushMessageService;
            _systemTrayService = systemTrayService;
            _setting = new NotificationSetting();
        }

        public NotificationSetting Setting => _setting;

        public void ChangePosition(AlarmPosition position) => throw new NotSupportedException();

        public void EnableNotification(bool isEnable) => throw new NotSupportedException();

        public void Reset() => throw new NotSupportedException();

        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            _toastNotifier?.Dispose();
            _toastNotifier = null;
        }
    }
}

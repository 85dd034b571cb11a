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
    }
}

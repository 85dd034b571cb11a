/*
 * Turns system push messages into toasts while notifications are enabled. It owns the notification
 * setting, an enabled flag and a position, loaded from file storage at construction and written
 * back on every change. Construction subscribes to the push message service and creates the tray
 * icon. Dispose undoes both and disposes the toast notifier, which the first shown message
 * creates.
 */
using System;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Notifications;

using Newtonsoft.Json;

using ReactiveUI;
using ReactiveUI.Legacy;

namespace ZalvoMex.Services
{
    public class NotificationService : INotificationService, IDisposable
    {
        private readonly IDimmingNativeService _dimmingNativeService;
        private readonly ILogHandler _logHandler;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly ISystemPushMessageService _systemPushMessageService;
        private readonly ISystemTrayService _systemTrayService;
        private bool _disposed;
        /// <summary>
        /// Null until the first message is shown and again after Dispose.
        /// </summary>
        private ToastNotifier _toastNotifier;

        private readonly NotificationSetting _setting;

        /// <summary>
        /// Keeps the setting (as JSON) from one start to the next.
        /// </summary>
        private readonly Formula.Storage.IFileStorageService _fileStorageService;

        public NotificationService(IDimmingNativeService dimmingNativeService, ILogHandler logHandler, INavigationViewContext navigationViewContext,
            ISystemPushMessageService systemPushMessageService, ISystemTrayService systemTrayService, Formula.Storage.IFileStorageService fileStorageService)
        {
            _fileStorageService = fileStorageService;
            _dimmingNativeService = dimmingNativeService;
            _logHandler = logHandler;
            _navigationViewContext = navigationViewContext;
            _systemPushMessageService = systemPushMessageService;
            _systemTrayService = systemTrayService;
            // Read once by key; a missing entry gives a new setting, which is enabled with the
            // default position.
            _setting = fileStorageService.GetObjectOrDefaultValueSync(nameof(NotificationSetting), () => new NotificationSetting());
            // The subscription and the tray icon are both undone in Dispose.
            _systemPushMessageService.MessageReceived += OnMessageReceived;
            // The tray icon shows while notifications are routed (the main shell's lifetime).
            _systemTrayService.Create();
        }

        /// <summary>
        /// The same instance this service edits; values changed on it directly are saved only when
        /// one of the methods below saves.
        /// </summary>
        public NotificationSetting Setting => _setting;

        /// <summary>
        /// The toasts the push messages became.
        /// </summary>
        public ToastNotifier ToastNotifier => _toastNotifier;

        public void ChangePosition(AlarmPosition position)
        {
            _setting.Position = position;
            // Saved synchronously on each change.
            SaveSetting();
        }

        public void EnableNotification(bool isEnable)
        {
            _setting.IsEnabled = isEnable;
            SaveSetting();
        }

        public void Reset()
        {
            // Reset gives the same values as a first start: enabled, with the enum's default
            // position.
            _setting.IsEnabled = true;
            _setting.Position = default(AlarmPosition);
            SaveSetting();
        }

        /// <summary>
        /// Stored under NotificationSetting, the same key the constructor reads.
        /// </summary>
        private void SaveSetting() => _fileStorageService.AddOrUpdateObjectSync(nameof(NotificationSetting), _setting);

        /// <summary>
        /// A push message (an update's end or error) shows as a toast while notifications are on;
        /// its text is the UI string of its kind.
        /// </summary>
        private void OnMessageReceived(object sender, Events.SystemPushMessageEventArgs e)
        {
            // Messages that arrive after Dispose or while disabled are dropped, not queued.
            if (_disposed || !_setting.IsEnabled)
                return;

            var culture = System.Globalization.CultureInfo.CurrentUICulture;
            IToastMessage message = new ToastMessage();
            message.Title = ZalvoMex.Common.LocalizationEx.GetUiString(e.MessageType.ToString(), culture);
            // The toast's body is just the game id, or empty when the message has none.
            message.Message = e.GameId ?? string.Empty;
            _logHandler.WriteLog($"[NotificationService] {e.MessageType} {e.GameId}");
            (_toastNotifier ?? (_toastNotifier = new ToastNotifier())).Show(this, message);
        }

        public void Dispose()
        {
            // Repeat calls do nothing.
            if (_disposed)
                return;

            _disposed = true;
            _systemPushMessageService.MessageReceived -= OnMessageReceived;
            // Removes the tray icon created in the constructor.
            _systemTrayService.RemoveSystemTray();
            // Cleared so ToastNotifier reads null after disposal.
            _toastNotifier?.Dispose();
            _toastNotifier = null;
        }
    }
}

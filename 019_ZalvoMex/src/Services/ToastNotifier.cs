/*
 * Shows one toast at a time through a notification dialog service shared by every instance. Each
 * Show clears earlier toasts and shows a new view model with a fixed template and size. Dispose
 * clears the shown toasts and makes later Show calls do nothing.
 */
using System;
using System.Timers;


using ZalvoMex.Models;
using ZalvoMex.ViewModels;

using ReactiveUI.Legacy;
using NCNotification.Core.Configuration;
using NCNotification.Services;

namespace ZalvoMex.Services
{
    public class ToastNotifier : IDisposable
    {
        private const string DefaultTemplateName = "ToastNotificationTemplate";
        private const int DefaultToastWidth = 356;
        private const int DefaultToastHeight = 125;
        private const int DefaultMargin = 0;
        /// <summary>
        /// Static, so every instance uses the first service created; clearing from one instance
        /// clears toasts shown through any other.
        /// </summary>
        private static NotificationDialogService _dialogService;
        private readonly NotificationConfiguration _notificationConfiguration;
        private bool _disposed;
        private ToastNotificationViewModel _notifier;

        public ToastNotifier()
        {
            // Template name, 356 by 125 size and zero margin are the same for every toast.
            _notificationConfiguration = new NotificationConfiguration { TemplateName = DefaultTemplateName, Width = DefaultToastWidth, Height = DefaultToastHeight, Margin = DefaultMargin };
            _dialogService = _dialogService ?? new NotificationDialogService();
        }

        /// <summary>
        /// The toast shown last, or null.
        /// </summary>
        public ToastNotificationViewModel Notifier => _notifier;

        /// <summary>
        /// Shows a message as a toast, in place of the one before.
        /// </summary>
        public void Show(INotificationService notificationService, IToastMessage toastMessage)
        {
            if (_disposed)
                return;

            // Cleared first, so a new message replaces the visible toast instead of stacking.
            _dialogService.ClearNotifications();
            _notifier = new ToastNotificationViewModel(notificationService, toastMessage);
            _dialogService.ShowNotificationWindow(_notifier, _notificationConfiguration);
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            _dialogService.ClearNotifications();
            // The shared service is not disposed here, and a later instance keeps using it.
            _notifier = null;
        }
    }
}

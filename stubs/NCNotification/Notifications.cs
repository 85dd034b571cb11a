// Stand-in for NCNotification (toast notification library, not in this repo): the dialog service and
// its configuration that the launcher's toast notifier holds. It renders nothing: it keeps the
// notifications shown until they are cleared.
using System.Collections.Generic;

namespace NCNotification.Core.Configuration
{
    public class NotificationConfiguration
    {
        public string TemplateName { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Margin { get; set; }
    }
}

namespace NCNotification.Services
{
    using NCNotification.Core.Configuration;

    public class NotificationDialogService
    {
        private readonly List<object> _notifications = new List<object>();

        /// <summary>The notifications on screen, oldest first.</summary>
        public IReadOnlyList<object> Notifications => _notifications;

        public void ShowNotificationWindow(object content, NotificationConfiguration configuration)
        {
            _notifications.Add(content);
        }

        public void ClearNotifications()
        {
            _notifications.Clear();
        }
    }
}

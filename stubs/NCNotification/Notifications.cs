// Stand-in for NCNotification (toast notification library, not in this repo): the dialog service and
// its configuration that the launcher's toast notifier holds.
namespace NCNotification.Core.Configuration
{
    public class NotificationConfiguration
    {
    }
}

namespace NCNotification.Services
{
    public class NotificationDialogService
    {
    }
}

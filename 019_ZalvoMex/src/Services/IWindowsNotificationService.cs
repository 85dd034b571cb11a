/*
 * Shows a notification whose only input is a content string.
 */
namespace ZalvoMex.Services
{
    public interface IWindowsNotificationService
    {
        void Show(string content);
    }
}

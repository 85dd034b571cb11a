
/*
 * Holds the app manager, a log handler and the icon file name purple.ico.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services
{
    public class WindowsNotificationService : IWindowsNotificationService
    {
        const string PurpleLogoIconName = @"purple.ico";
        private readonly AppManager _appManager;
        private readonly ILogHandler _logHandler;
    }
}

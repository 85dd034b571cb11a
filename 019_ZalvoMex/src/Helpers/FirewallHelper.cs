/*
 * A static helper that holds a browser subprocess file name and a log handler.
 */
using Formula.Services.Log.Handlers;


namespace ZalvoMex.Helpers
{
    public static class FirewallHelper
    {
        private const string CefProgram = "cefsharp.browsersubprocess.exe";

        private static ILogHandler _logHandler;
    }
}

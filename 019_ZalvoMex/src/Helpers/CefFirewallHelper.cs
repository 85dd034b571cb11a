/*
 * Holds the CefSharp browser subprocess file name, a display name that is that name with a PURPLE.
 * prefix, and a static log handler.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Helpers {
    public static class CefFirewallHelper {

        #region Private Constant Fields

        private const string CefProgram = "cefsharp.browsersubprocess.exe";
        private const string DisplayName = "PURPLE.cefsharp.browsersubprocess.exe";

        #endregion


        #region Private Static Fields

        private static ILogHandler _logHandler;

        #endregion

    }
}

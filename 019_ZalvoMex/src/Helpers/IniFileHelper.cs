/*
 * A static helper that keeps one static log handler field.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Helpers {
    public static class IniFileHelper {

        #region Private Static Fields

        private static ILogHandler _logHandler;

        #endregion

    }
}

/*
 * Keeps a static log handler, a scale factor and a default DPI scale factor of 1.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Helpers {
    public static class GraphicsHelper {

        #region Private Constant Fields

        private const int DefaultDpiScaleFactor = 1;

        #endregion

        #region Private Static Fields

        private static ILogHandler _logHandler;
        private static double _scaleFactor;

        #endregion

    }
}

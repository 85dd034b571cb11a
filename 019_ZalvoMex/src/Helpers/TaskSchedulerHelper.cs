/*
 * A static helper with one read-only static log handler field.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Helpers {
    public static class TaskSchedulerHelper {

        #region Private Static Fields

        private static readonly ILogHandler _logHandler;

        #endregion

    }
}

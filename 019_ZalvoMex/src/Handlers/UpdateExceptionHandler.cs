/*
 * Holds an UpdateException, a log tracker string, a log handler and the file name UpdatedList.dat.
 * Only the log handler field is not read-only.
 */
using Formula.Services.Log.Handlers;
using Formula.Updaters.Exceptions;

namespace ZalvoMex.Handlers {
    public class UpdateExceptionHandler {

        #region Private Constant Fields

        private const string UpdatedList = "UpdatedList.dat";

        #endregion

        #region Private Readonly Fields

        private readonly string _logTracker;
        private readonly UpdateException _updateException;
        private ILogHandler _logHandler;

        #endregion

    }
}

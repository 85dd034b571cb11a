/*
 * An IMenuClickHandler that holds a log handler field and the constant app group code "unknown".
 */
namespace ZalvoMex.Handlers {
    public class PurpleHomeSubMenuClickHandler : IMenuClickHandler {

        #region Private Constant Fields

        private const string UnknownAppGroupCode = "unknown";

        #endregion

        #region Private Readonly Fields

        private readonly ILogDHandler _logDHandler;

        #endregion

    }
}

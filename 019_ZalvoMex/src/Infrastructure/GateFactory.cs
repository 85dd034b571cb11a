using Formula.Core.Handlers;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Infrastructure {
    /// <summary>
    /// Builds the API and CLI gates.
    /// </summary>
    public class GateFactory : IGateFactory {

        #region Private Readonly Fields

        private readonly ICorePropertyHandler _corePropertyHandler;
        private readonly ILogHandler _logHandler;

        #endregion

    }
}

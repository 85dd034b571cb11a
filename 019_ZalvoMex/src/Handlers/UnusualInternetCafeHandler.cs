/*
 * An InternetCafeHandlerBase subclass holding a free API service, a log handler, a publisher code
 * constant and a flag named for disallowing multiple clients.
 */
using Formula.Services.Log.Handlers;
using ZalvoMex.Services;

namespace ZalvoMex.Handlers {
    public class UnusualInternetCafeHandler : InternetCafeHandlerBase {

        #region Private Constant Fields

        private const string NcjPublisherCode = "ncj";

        #endregion

        #region Private Readonly Fields

        private readonly IFreeApiService _freeApiService;
        private readonly ILogHandler _logHandler;

        #endregion

        #region Private Fields

        private bool _disallowMultiClients;

        #endregion

    }
}

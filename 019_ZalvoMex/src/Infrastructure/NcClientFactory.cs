using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.Storage;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.Infrastructure {
    public class NcClientFactory : INcClientFactory {

        #region Private Readonly Fields

        private readonly IFileStorageService _fileStorageService;
        private readonly ILogHandler _logHandler;

        #endregion

        public NcClientFactory(IFileStorageService fileStorageService, ILogHandler logHandler) {
            _fileStorageService = fileStorageService;
            _logHandler = logHandler;
        }

        /// <summary>
        /// A client for the session these gates hold, with the platform services on them. The policy
        /// service is not built yet (its class is out of the build): the client gives null for it.
        /// </summary>
        public INcClient CreateNcClient(ApiGate apigate, CliGate cliGate) {
            return new NcClient(apigate, cliGate, _logHandler, _fileStorageService, new RoleService(apigate, _logHandler),
                new GameDataService(apigate, _logHandler), new CloudUserService(_logHandler, apigate), new TermsConsentService(apigate, _logHandler),
                new AuthenticateService(apigate, cliGate), null, new GamePurchaseService(apigate, _logHandler));
        }
    }
}

using Formula.Core.Handlers;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Infrastructure {
    /// <summary>
    /// Builds the API and CLI gates.
    /// </summary>
    public class GateFactory : IGateFactory {

        #region Private Readonly Fields

        private readonly ICorePropertyHandler _corePropertyHandler;
        private readonly ILogHandler _logHandler;
        private readonly LauncherAppConfig _launcherAppConfig;

        #endregion

        public GateFactory(ICorePropertyHandler corePropertyHandler, ILogHandler logHandler, LauncherAppConfig launcherAppConfig) {
            _corePropertyHandler = corePropertyHandler;
            _logHandler = logHandler;
            _launcherAppConfig = launcherAppConfig;
        }

        #region Methods --> Public

        /// <summary>
        /// New gates for the configured gateways, made as the start makes the main user's, so
        /// another user signs in on gates of its own.
        /// </summary>
        public ApiGate CreateApiGate() => new ApiGate(_logHandler, _launcherAppConfig.ApiGate, _launcherAppConfig.AppId);

        public CliGate CreateCliGate() => new CliGate(_logHandler, _launcherAppConfig.CliGate, _launcherAppConfig.AppId, _launcherAppConfig.ProgramId);

        #endregion

    }
}

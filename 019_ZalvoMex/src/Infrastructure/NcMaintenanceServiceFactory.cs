/*
 * Builds maintenance services for given URIs, sharing one log handler with each service and with
 * its error handler.
 */
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Infrastructure {
    public class NcMaintenanceServiceFactory : INcMaintenanceServiceFactory {

        #region Private Readonly Fields

        private readonly ILogHandler _logHandler;

        #endregion

        public NcMaintenanceServiceFactory(ILogHandler logHandler) {
            _logHandler = logHandler;
        }

        #region Methods --> Public

        /// <summary>
        /// Each call makes a new service and a new ApiErrorHandler, and nothing is cached, so
        /// asking for the same URI twice gives two instances.
        /// </summary>
        public INcMaintenanceService Create(string maintenanceServiceUri) {
            return new NcMaintenanceService(_logHandler, maintenanceServiceUri, new ApiErrorHandler(_logHandler));
        }

        #endregion
    }
}

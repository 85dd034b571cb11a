using Formula.Services.Log.Handlers;

namespace ZalvoMex.Infrastructure {
    public class NcMaintenanceServiceFactory : INcMaintenanceServiceFactory {

        #region Private Readonly Fields

        private readonly ILogHandler _logHandler;

        #endregion

    }
}

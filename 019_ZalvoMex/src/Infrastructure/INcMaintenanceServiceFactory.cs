/*
 * Creates a maintenance service for a given maintenance service URI string.
 */
using Formula.Services.Platform.Services;

namespace ZalvoMex.Infrastructure;

public interface INcMaintenanceServiceFactory {

    #region Methods --> Public

    INcMaintenanceService Create(string maintenanceServiceUri);

    #endregion

}

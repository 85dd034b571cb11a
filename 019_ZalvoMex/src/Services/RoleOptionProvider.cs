using Formula.Services.Log.Handlers;

using ZalvoMex.Handlers;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Provides role options through the maintenance role check.
    /// </summary>
    public class RoleOptionProvider : IRoleOptionProvider
    {
        /// <summary>
        /// Role checks during maintenance.
        /// </summary>
        private readonly MaintenanceRoleCheckHandler _maintenanceRoleCheckHandler;
    }
}

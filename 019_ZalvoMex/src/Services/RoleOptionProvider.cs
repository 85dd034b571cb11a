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

        public RoleOptionProvider(MaintenanceRoleCheckHandler maintenanceRoleCheckHandler)
        {
            _maintenanceRoleCheckHandler = maintenanceRoleCheckHandler;
        }

        // The maintenance role check holds no role options (its class has no members), so no
        // switch is on: mobile config, self, switch and module updates all stay in force.
        public bool GetNoMobileConfig() => false;

        public bool GetNoSelfUpdate() => false;

        public bool GetNoSwitchUpdate() => false;

        public bool GetNoModuleUpdate() => false;
    }
}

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

        // Nothing in the tree names which role or setting turns a switch on: the maintenance role
        // check is an empty class; 028's MyRoles only lists the roles; the roles the configs carry
        // (the game configs' TestRoles, MaintenanceRoles, ValidFilesRoles and AccessRoles, the
        // launcher config's MaintenanceRoles and TestRoles) gate games and maintenance, not these
        // switches; and no config key, start argument or 013 data type names them. So no switch is
        // on for anyone: mobile config, self, switch and module updates stay in force, and the beta
        // guide shows to every user (once).
        public bool GetNoMobileConfig() => false;

        public bool GetNoSelfUpdate() => false;

        public bool GetNoSwitchUpdate() => false;

        public bool GetNoModuleUpdate() => false;
    }
}

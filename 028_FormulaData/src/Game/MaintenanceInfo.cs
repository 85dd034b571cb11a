/*
 * Maintenance settings for a game: app config type and version, the roles tied to maintenance, and
 * two switches for maintenance time and the push setting.
 */
using Formula.Data.Models;

namespace Formula.Data.Game
{
    public class MaintenanceInfo
    {
        public MaintenanceAppConfigType AppConfigType { get; set; }
        public string AppConfigVersion { get; set; }
        public MyRoles[] MaintenanceRoles { get; set; }
        public bool DisableMaintenanceTime { get; set; }
        public bool UseMaintenancePushSetting { get; set; }
    }
}

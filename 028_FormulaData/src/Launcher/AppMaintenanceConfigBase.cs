/*
 * Base for launcher app configs, giving each one a maintenance config type.
 */
using Formula.Data.Models;

namespace Formula.Data.Launcher
{
    public class AppMaintenanceConfigBase
    {
        public MaintenanceAppConfigType AppConfigType { get; set; }
    }
}

/*
 * A launcher app config entry: an app id plus the inherited maintenance config type.
 */
namespace Formula.Data.Launcher
{
    public class AppConfigInfo : AppMaintenanceConfigBase
    {
        public string AppId { get; set; }
    }
}

/*
 * Uninstall states Uninstallable, Uninstalling or Error; the default is Uninstallable.
 */
namespace Formula.Data.GameServices
{
    public enum EosGameUninstallStatus
    {
        Uninstallable,
        Uninstalling,
        Error,
    }
}

/*
 * The reasons an uninstall can be disabled, with None for no reason.
 */
namespace ZalvoMex.Models
{
    public enum DisabledUninstallType
    {
        None,
        PurpleCheck,
        PurpleUpdate,
        Running,
        GameUpdate,
        GameCheckFiles
    }
}

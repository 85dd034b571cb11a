/*
 * Kinds of script item; None is 0, so an unset value defaults to it.
 */
namespace Formula.Data.Models
{

    public enum PurpleScriptItemType
    {
        None = 0,
        Registry = 1,
        Firewall = 2,
        Process = 3,
        UninstallProcess = 4
    }
}

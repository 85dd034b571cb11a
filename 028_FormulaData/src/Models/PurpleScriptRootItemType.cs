/*
 * Kinds of root script; None is 0, so an unset value defaults to it.
 */
namespace Formula.Data.Models
{

    public enum PurpleScriptRootItemType
    {
        None = 0,
        InstallScript = 1
    }
}

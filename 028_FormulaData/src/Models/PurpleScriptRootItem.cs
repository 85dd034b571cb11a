/*
 * Top level of the script tree: a typed array of script items.
 */
namespace Formula.Data.Models
{

    public sealed class PurpleScriptRootItem
    {
        public PurpleScriptRootItemType Type { get; set; }
        public PurpleScriptItem[] Values { get; set; }
    }
}

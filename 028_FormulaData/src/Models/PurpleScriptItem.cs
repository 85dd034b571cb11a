/*
 * Middle level of the script tree: a typed group of action items.
 */
namespace Formula.Data.Models
{

    public sealed class PurpleScriptItem
    {
        public PurpleScriptItemType Type { get; set; }
        public PurpleScriptActionItem[] Values { get; set; }
    }
}

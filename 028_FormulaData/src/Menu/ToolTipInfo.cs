/*
 * Holds tooltip settings: a key, two style strings, and a type defaulting to General (zero).
 */
namespace Formula.Data.Menu
{
    public enum TooltipType
    {
        General  = 0,
        GameData = 1,
    }

    public class ToolTipInfo
    {
        public string CompatibleKey { get; set;  }
        public string ContentStyle { get; set; }
        public string OwnerStyle { get; set;  }
        public TooltipType Type { get; set; }
    }
}

/*
 * A contract for a sub-menu item with a parent and two settable log keys.
 */
namespace ZalvoMex.Models
{
    public interface IPurpleSubMenuItem
    {
        PurpleBadgedMenuItem Parent { get; }

        string LogDepthKey { get; set; }

        string LogButtonKey { get; set; }
    }
}

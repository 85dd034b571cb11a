/*
 * The reasons an update can be disabled, with None for no reason.
 */
namespace ZalvoMex.Models
{
    public enum DisabledUpdateType
    {
        None,
        PurpleCheck,
        PurpleUpdate,
        Running
    }
}

/*
 * The reasons a game run can be disabled, with None for no reason.
 */
namespace ZalvoMex.Models
{
    public enum DisabledRunType
    {
        None,
        PurpleCheck,
        PurpleUpdate,
        NotEnoughMinimumOSVersion
    }
}

/*
 * The reasons an install can be disabled, with None for no reason.
 */
namespace ZalvoMex.Models
{
    public enum DisabledInstallType
    {
        None,
        PurpleCheck,
        PurpleUpdate,
        NotEnoughMinimumOSVersion
    }
}

/*
 * Device states are numbered from 1, so the default zero matches no member.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public enum DeviceStatus
    {
        Normal = 1,
        BlockedByExceededAuth = 2,
        MismatchSignature = 3
    }
}

/*
 * Whether a second factor is registered; Unregistered is zero and is the default.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public enum SecondaryAuthRegistrationStatus
    {
        Unregistered = 0,
        Registered = 1
    }
}

/*
 * Second-factor methods as numeric codes; the values are sparse, and NoResponse is zero.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public enum SecondaryAuthType
    {
        NoResponse = 0,
        OTP = 5,
        SecurityCard = 6,
        DeviceAuth = 9,
        NcAuth = 10,
        Purplus = 11,
        OTPMail = 12
    }
}

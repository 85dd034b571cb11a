/*
 * OTP status reply whose Status is a SecondaryAuthType value.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class OtpStatusResult
    {
        public SecondaryAuthType Status { get; set; }
    }
}

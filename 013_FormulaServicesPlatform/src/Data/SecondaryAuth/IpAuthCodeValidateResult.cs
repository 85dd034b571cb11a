/*
 * Validation outcomes; Valid is zero, so an unset value reads as Valid.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public enum IpAuthCodeValidateResult
    {
        Valid,
        InvalidEmtpy,
        InvalidLength,
        InvalidFormat,
    }
}

/*
 * Sign-in outcome codes from None as 0 to AlreadySigning as 5, the type of PurpleLoginInfo's
 * ResultCode.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PurpleRunStatus
    {
        None = 0,
        SignInSucceed = 1,
        SignInFailed = 2,
        AlreadyRun = 3,
        SessionNotRegistered = 4,
        AlreadySigning = 5
    }
}

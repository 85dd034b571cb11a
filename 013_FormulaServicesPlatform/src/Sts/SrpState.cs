/*
 * Login handshake stage values, numbered 0 through 6 from None to Completed.
 */
namespace Formula.Services.Platform.Sts
{
    public enum SrpState
    {
        None = 0,

        Connect = 1,

        LoginStart = 2,

        TokenKeyData = 3,

        KeyData = 4,

        LoginFinish = 5,

        Completed = 6
    }
}

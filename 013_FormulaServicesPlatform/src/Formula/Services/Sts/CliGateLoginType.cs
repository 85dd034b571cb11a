/*
 * Login modes; None is zero and so the default.
 */
namespace Formula.Services.Sts
{
    public enum CliGateLoginType
    {
        None,
        Srp,
        Token
    }
}

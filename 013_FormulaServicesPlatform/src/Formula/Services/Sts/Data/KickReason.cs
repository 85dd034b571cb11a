/*
 * Kick causes; None is zero, the value when nothing is set.
 */
namespace Formula.Services.Sts.Data
{
    public enum KickReason
    {
        None,
        Banned,
        DoubleLogin,
        ChangeCredential,
    }
}

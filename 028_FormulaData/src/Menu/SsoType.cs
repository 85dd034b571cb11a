/*
 * Sso kinds PlayNc, PBN or None; the zero default is PlayNc, not None.
 */
namespace Formula.Data.Menu
{
    public enum SsoType
    {
        PlayNc,
        PBN,
        None,
    }
}

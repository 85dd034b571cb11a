/*
 * Lists market kinds with fixed values; None, being zero, is what an unset field of this type
 * holds.
 */
namespace Formula.Domain
{
    public enum AppleMarketType
    {
        None = 0,
        K = 1,
        J = 2,
        Global = 3,
    }
}

/*
 * Render tiers whose values sit in the high 16 bits: 1 << 16 and 2 << 16.
 */
namespace ZalvoMex.Natives
{
    public enum RenderTier
    {
        Tier0,
        Tier1 = 65536,
        Tier2 = 131072,
    }
}

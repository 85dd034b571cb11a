/*
 * Holds the current special tooltip content, replaces it, stores its version locally, and resets
 * it.
 */
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Contents;

namespace ZalvoMex.Services
{
    public interface ISpecialTooltipService
    {
        SpecialTooltipContentInfo ContentInfo { get; }

        void UpdateSpecialTooltipInfo(SpecialTooltipContentInfo contentInfo);
        void SetSpecialTooltipVersionToLocal(SpecialTooltipContentInfo contentInfo);
        void Reset();
    }
}

// ReSharper disable InconsistentNaming

namespace ZalvoMex.Models
{
    /// <summary>
    /// Actions a user can take: closing, or clicking a banner.
    /// </summary>
    public enum UserActionType
    {
        Close,
        BannerClick
    }
}

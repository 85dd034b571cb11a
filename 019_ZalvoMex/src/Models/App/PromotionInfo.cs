namespace ZalvoMex.Models.App
{
    /// <summary>
    /// A promotion's info, which the promotion service names.
    /// </summary>
    public class PromotionInfo
    {
    }
}

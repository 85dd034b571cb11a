namespace ZalvoMex.Models
{
    /// <summary>
    /// How a tab control shows its pages; its default selection index is the full view's.
    /// </summary>
    public enum PagesViewType
    {
        Full,
    }
}

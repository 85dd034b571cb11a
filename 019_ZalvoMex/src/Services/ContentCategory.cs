namespace ZalvoMex.Services
{
    /// <summary>
    /// Kinds of downloaded content; each keeps its images in its own folder.
    /// </summary>
    public enum ContentCategory
    {
        Banner,
    }
}

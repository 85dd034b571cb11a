namespace ZalvoMex.Services
{
    /// <summary>
    /// What a banner shows and opens: the name of its downloaded image (kept under
    /// <see cref="ContentCategory.Banner"/>) and the address its click opens.
    /// </summary>
    public class MasterBannerImageDataBinding
    {
        public string ImageName { get; set; }

        public string Link { get; set; }
    }
}

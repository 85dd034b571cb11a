namespace Formula.Data.Models
{
    /// <summary>
    /// Where the banner configs are loaded from.
    /// </summary>
    public class BannerConfigUriInfo
    {
        public ContentConfigUri FrontBannerUri { get; set; }
    }
}

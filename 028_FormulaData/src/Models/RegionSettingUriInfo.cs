namespace Formula.Data.Models
{
    /// <summary>
    /// Where the region settings are loaded from.
    /// </summary>
    public class RegionSettingUriInfo
    {
        /// <summary>
        /// The region settings of the contents, each keyed by its content's alias.
        /// </summary>
        public ContentConfigUri ContentRegionSettingUri { get; set; }
    }
}

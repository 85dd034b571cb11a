namespace Formula.Data.Models
{
    /// <summary>
    /// Where the region settings are loaded from.
    /// </summary>
    public class RegionSettingUriInfo
    {
    }
}

/*
 * Holds where the launcher finds its content configs: the nav bar menu, the four Purple entries,
 * and the region setting and banner config location groups. All values are set once through the
 * constructor and are read-only afterwards.
 */
using Formula.Data.Models;
using Newtonsoft.Json;

namespace Formula.Data.Launcher
{
    public class LauncherConfigUriInfo
    {
        /// <summary>
        /// Json.NET needs this constructor because the properties have no setters; it matches JSON
        /// names to parameter names case-insensitively, and any absent one arrives as null.
        /// </summary>
        [JsonConstructor]
        public LauncherConfigUriInfo(ContentConfigUri navBarMenuUri,
            ContentConfigUri purpleL10NUri,
            ContentConfigUri purpleDomainUri,
            ContentConfigUri purpleEulaInfoUri,
            ContentConfigUri purpleRecommendGameUri,
            RegionSettingUriInfo regionSettingUriInfo,
            BannerConfigUriInfo bannerConfigUriInfo)
        {
            NavBarMenuUri = navBarMenuUri;
            PurpleL10NUri = purpleL10NUri;
            PurpleDomainUri = purpleDomainUri;
            PurpleEulaInfoUri = purpleEulaInfoUri;
            PurpleRecommendGameUri = purpleRecommendGameUri;
            RegionSettingUriInfo = regionSettingUriInfo;
            BannerConfigUriInfo = bannerConfigUriInfo;
        }

        public ContentConfigUri NavBarMenuUri { get; }

        public ContentConfigUri PurpleL10NUri { get; }

        public ContentConfigUri PurpleDomainUri { get; }

        public ContentConfigUri PurpleEulaInfoUri { get; }

        public ContentConfigUri PurpleRecommendGameUri { get; }

        public RegionSettingUriInfo RegionSettingUriInfo { get; }

        public BannerConfigUriInfo BannerConfigUriInfo { get; }
    }
}

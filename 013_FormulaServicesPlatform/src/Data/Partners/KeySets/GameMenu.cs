/*
 * Describes a game's menu: localized items from l10n, a community alias, a nullable country-code
 * flag and sub-menu items from menus.
 */
using Formula.Services.Platform.Data.Partners.KeyTemplates;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.KeySets
{
    public class GameMenu
    {
        [JsonProperty("l10n")]
        public L10NItemTemplate[] L10NItems { get; set; }
        [JsonProperty("communityAlias")]
        public string CommunityAlias { get; set; }
        [JsonProperty("needCountryCode")]
        public bool? NeedCountryCode { get; set; }
        [JsonProperty("menus")]
        public SubMenuItemTemplate[] SubMenuItems { get; set; }
    }
}

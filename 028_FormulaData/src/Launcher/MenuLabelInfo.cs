/*
 * Exposes menu ids for the launcher's known menus, each looked up by name in a MenuConfig. The
 * configured spelling is used when a match exists, and the property name itself is the fallback.
 */
using Formula.Core.Extensions;
using Formula.Data.Menu;
using System;
using System.Linq;

namespace Formula.Data.Launcher
{
    public class MenuLabelInfo
    {
        private readonly MenuConfig _config;

        public MenuLabelInfo(MenuConfig config)
        {
            // Throwing here guarantees that _config is non-null in GetMenuId; Menus itself is not
            // checked.
            _config = config ?? throw new ArgumentNullException(nameof(config));
        }

        public string Game => GetMenuId(nameof(Game));
        public string InstalledGame => GetMenuId(nameof(InstalledGame));
        public string PurchasedGame => GetMenuId(nameof(PurchasedGame));
        public string Store => GetMenuId(nameof(Store));
        public string Wishlist => GetMenuId(nameof(Wishlist));
        public string Cart => GetMenuId(nameof(Cart));
        public string PurchaseHistory => GetMenuId(nameof(PurchaseHistory));
        public string Community => GetMenuId(nameof(Community));
        public string PurpleOn => GetMenuId(nameof(PurpleOn));
        public string Notify => GetMenuId(nameof(Notify));
        public string MyPage => GetMenuId(nameof(MyPage));
        public string PurpleBoard => GetMenuId(nameof(PurpleBoard));
        public string Faq => GetMenuId(nameof(Faq));
        public string UpdateCenter => GetMenuId(nameof(UpdateCenter));
        public string Setting => GetMenuId(nameof(Setting));
        public string SettingGeneral => GetMenuId(nameof(SettingGeneral));
        public string SettingAlerts => GetMenuId(nameof(SettingAlerts));
        public string GameOrder => GetMenuId(nameof(GameOrder));
        public string SettingController => GetMenuId(nameof(SettingController));
        public string CookiePolicy => GetMenuId(nameof(CookiePolicy));
        /// <summary>
        /// Lounge is fixed and never consults the configuration.
        /// </summary>
        public string Lounge => "Lounge";

        /// <summary>
        /// Returns the Id of the first menu whose Id matches menuId under EqualsOrdinalIgnoreCase.
        /// If there is no match, or the matched Id is null or empty, menuId is returned unchanged.
        /// For example, a config entry "store" makes Store return "store"; with no such entry it
        /// returns "Store". Every property access re-scans Menus.
        /// </summary>
        private string GetMenuId(string menuId)
        {
            var menu = _config.Menus.FirstOrDefault(x => x.Id.EqualsOrdinalIgnoreCase(menuId));
            var menuIdToUse = menu?.Id;

            return string.IsNullOrEmpty(menuIdToUse) ? menuId : menuIdToUse;
        }
    }
}

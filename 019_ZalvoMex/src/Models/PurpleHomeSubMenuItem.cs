/*
 * A home sub-menu item linked to its parent home menu item, with format strings for its data and
 * icon.
 */
namespace ZalvoMex.Models
{
    public class PurpleHomeSubMenuItem : PurpleBadgedMenuItem
    {
        private readonly PurpleHomeMenuItem _relateHomeMenuItem;
        private string _homeDataFormat;
        private string _homeMenuIconFormat;

        /// <summary>
        /// The parent link is readonly, so it is fixed for the item's lifetime.
        /// </summary>
        public PurpleHomeSubMenuItem(PurpleHomeMenuItem relateHomeMenuItem)
        {
            _relateHomeMenuItem = relateHomeMenuItem;
        }
    }
}

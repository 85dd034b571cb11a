/*
 * One navigation bar entry, built from a menu item and an optional home sub-menu item.
 */
using Formula.Data.Menu;
using Formula.Infrastructure.LogD.Enums;

namespace ZalvoMex.Models
{
    public class NavigationBarMenu
    {
        private readonly EntityButtonType _entityButtonType;
        private readonly PurpleBadgedMenuItem _menuItem;
        private readonly PurpleHomeMenuItem _purpleHomeMenuItem;
        private readonly PurpleHomeSubMenuItem _purpleHomeSubMenuItem;
        private readonly bool _hasKeepNotification;
        private readonly string _elementLabelId;

        public NavigationBarMenu(PurpleBadgedMenuItem menuItem, PurpleHomeSubMenuItem purpleHomeSubMenuItem = null,
                                 EntityButtonType entityButtonType = EntityButtonType.None)
        {
            _menuItem = menuItem;
            // Null when the item is not a home menu item.
            _purpleHomeMenuItem = menuItem as PurpleHomeMenuItem;
            _purpleHomeSubMenuItem = purpleHomeSubMenuItem;
            _entityButtonType = entityButtonType;
            // The sub-menu's label id wins over the item's. Example: sub-menu "A" and item "B"
            // give "A". With no sub-menu the result is "B", and with neither it is null.
            _elementLabelId = purpleHomeSubMenuItem?.LabelId ?? menuItem?.LabelId;
        }

        public PurpleBadgedMenuItem MenuItem => _menuItem;
    }
}

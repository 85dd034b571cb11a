/*
 * Sets and clears the badges on navigation menus: notification dots, new-article and shop badges
 * on home menus, store and notice badges, and the store and my-game counts.
 */
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Menu
{
    public interface IMenuBadgeService
    {
        Task LoadMenuBadgeInfosAsync();

        void SetNotificationBadge(string menuId, bool hasNotification);

        Task SetSubMenuNewArticleBadgeAsync(PurpleHomeMenuItem purpleHomeMenuItem);

        Task SetShopMenuBadgeAsync(PurpleHomeMenuItem purpleHomeMenuItem);

        Task SetStoreBadgeAsync(long storeVersion);

        Task SetNoticeBadgeAsync();

        Task UpdateStoreCountAsync();

        void UpdateMyGameMenusCount();

        void ClearBadge(PurpleBadgedMenuItem badgedMenuItem, PurpleHomeSubMenuItem homeSubMenuItem);
    }
}

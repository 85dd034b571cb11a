/*
 * Sets the notification dot on a navigation menu, found by id through the navigation view context;
 * each other member throws NotSupportedException when called. The menu is looked up on every call,
 * so the dot goes on whichever badged menu the context holds for that id at that moment.
 */
using System;
using System.Threading.Tasks;
using AutoMapper;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using Formula.Data.Game;
using Formula.Services.Log.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.UpdateCenter;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;

namespace ZalvoMex.Services.Menu
{
    public class MenuBadgeService : IMenuBadgeService
    {
        private readonly TimeSpan _articleValidityPeriod;
        private readonly IMapper _mapper;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly IMenuStorageService _menuStorageService;
        private readonly INewPostInquiryService _newPostInquiryService;
        private readonly IMyGameService _myGameService;
        private readonly IAppServiceContainer _appServiceContainer;
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Takes only the navigation context and log handler that SetNotificationBadge works with.
        /// </summary>
        public MenuBadgeService(INavigationViewContext navigationViewContext, ILogHandler logHandler)
        {
            _navigationViewContext = navigationViewContext;
            _logHandler = logHandler;
        }

        /// <summary>
        /// The menu's badge dot shows the notification; a menu not in the navigation has none to show.
        /// </summary>
        public void SetNotificationBadge(string menuId, bool hasNotification)
        {
            var menu = _navigationViewContext.GetBadgedMenu(menuId);
            if (menu == null)
            {
                // The null-conditional lets the service work without a log handler; an unknown id
                // is logged and skipped, never thrown.
                _logHandler?.WriteLog($"[{nameof(SetNotificationBadge)}] no menu {menuId}");
                return;
            }

            // Only HasNotification changes; the rest of the menu's badge content stays as it was.
            menu.BadgeContent.HasNotification = hasNotification;
        }

        // Only the talk tool's notification badge is on a job's chain: the rest is unsupported.
        public Task LoadMenuBadgeInfosAsync() => throw new NotSupportedException();

        public Task SetSubMenuNewArticleBadgeAsync(PurpleHomeMenuItem purpleHomeMenuItem) => throw new NotSupportedException();

        public Task SetShopMenuBadgeAsync(PurpleHomeMenuItem purpleHomeMenuItem) => throw new NotSupportedException();

        public Task SetStoreBadgeAsync(long storeVersion) => throw new NotSupportedException();

        public Task SetNoticeBadgeAsync() => throw new NotSupportedException();

        public Task UpdateStoreCountAsync() => throw new NotSupportedException();

        public void UpdateMyGameMenusCount() => throw new NotSupportedException();

        public void ClearBadge(PurpleBadgedMenuItem badgedMenuItem, PurpleHomeSubMenuItem homeSubMenuItem) => throw new NotSupportedException();
    }
}

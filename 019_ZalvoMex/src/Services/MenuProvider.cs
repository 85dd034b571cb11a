using System;
using System.Collections.Generic;
using System.Linq;

using Autofac;

using Formula.Core.Extensions;
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Menu;
using Formula.Domain;
using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels;
using ZalvoMex.ViewModels.Settings;

using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Supplies the default navigation menus.
    /// </summary>
    public class MenuProvider : IMenuProvider
    {
        /// <summary>
        /// Static and writable, so one assignment changes the game content view model type for
        /// every provider.
        /// </summary>
        public static Type GameContentViewModelType = typeof(GameHomeViewModel);
        /// <summary>
        /// Default items for each menu group.
        /// </summary>
        private readonly IDictionary<Formula.Data.Menu.MenuGroup, IEnumerable<PurpleMenuItem>> _defaultMenus ;
        /// <summary>
        /// The web menus' addresses are the ones the launcher's config names.
        /// </summary>
        private readonly LauncherAppConfig _launcherAppConfig;

        public MenuProvider(LauncherAppConfig launcherAppConfig)
        {
            _launcherAppConfig = launcherAppConfig;
            _defaultMenus = new Dictionary<Formula.Data.Menu.MenuGroup, IEnumerable<PurpleMenuItem>>();
        }

        /// <summary>
        /// The groups' default items made again: one item for each menu the config names, then one
        /// game menu (PurpleHomeMenuItem) for each of the user's games.
        /// </summary>
        public void UpdateMenuConfig(MenuConfig menuConfig, IEnumerable<IGameConfig> gameConfigs)
        {
            _defaultMenus.Clear();
            foreach (var group in GetMenuInfos(menuConfig, gameConfigs).GroupBy(x => x.Group))
                _defaultMenus[group.Key] = group.Select(CreateMenuItem).ToList();
        }

        /// <summary>
        /// The enabled menus of the config, of the kinds the program has a page for (a web menu
        /// only where the launcher's config names its address), then one game menu for each game
        /// (its id the game's, its details the game's pod).
        /// </summary>
        public IEnumerable<MenuSummaryInfo> GetMenuInfos(MenuConfig menuConfig, IEnumerable<IGameConfig> gameConfigs)
        {
            var menus = (menuConfig?.Menus ?? Enumerable.Empty<MenuSummaryInfo>())
                .Where(x => x.IsEnable && GetComponentType(x) != null && (!IsWebMenu(x) || GetUri(x) != null));
            var games = gameConfigs.Select(x => new MenuSummaryInfo
            {
                Id = x.GameId,
                Label = x.GamePodTitle,
                Kind = DetailKind.Game,
                Group = MenuGroup.Game,
                SubGroup = MenuSubGroup.Game,
                Details = new GameMenuInfo { GamePod = x.GamePod, IsSelectable = true },
                IsEnable = true
            });
            return menus.Concat(games).ToList();
        }

        /// <summary>
        /// The view model of the menu's content: a game menu shows its game's content, the game
        /// lists, update centre, my page, remote play and settings their client pages (a settings
        /// page its tab), a web menu its address; a module menu has no page.
        /// </summary>
        public Type GetComponentType(MenuSummaryInfo info)
        {
            switch (info.Kind)
            {
                case DetailKind.Game:
                    return info.Details is GameMenuInfo ? GameContentViewModelType
                        : Is(info, nameof(MenuIdInfo.InstalledGame)) ? typeof(InstalledGameViewModel)
                        : Is(info, nameof(MenuIdInfo.PurchasedGame)) ? typeof(PurchasedGameViewModel)
                        : typeof(AllGameViewModel);
                case DetailKind.UpdateCenter:
                    return typeof(UpdateCenterViewModel);
                case DetailKind.MyPage:
                    return typeof(MyPageViewModel);
                case DetailKind.PurpleOn:
                    return typeof(PurpleOnViewModel);
                case DetailKind.Module:
                    return null;
            }

            return Is(info, nameof(MenuIdInfo.Setting)) ? typeof(SettingNavigationViewModel)
                : Is(info, nameof(MenuIdInfo.SettingGeneral)) ? typeof(GeneralSettingViewModel)
                : Is(info, nameof(MenuIdInfo.SettingAlerts)) ? typeof(AlarmSettingViewModel)
                : Is(info, nameof(MenuIdInfo.Beta)) ? typeof(BetaSettingViewModel)
                : Is(info, nameof(MenuIdInfo.SettingController)) ? typeof(ControllerSettingViewModel)
                : Is(info, nameof(MenuIdInfo.GameOrder)) ? typeof(GameOrderSettingViewModel)
                : typeof(DefaultContentViewModel);
        }

        /// <summary>
        /// A menu with no client page of its own shows a web page.
        /// </summary>
        private bool IsWebMenu(MenuSummaryInfo info) => GetComponentType(info) == typeof(DefaultContentViewModel);

        /// <summary>
        /// The web page the launcher's config names for the menu: the store, wish list and cart on
        /// its home domain, its purchase history, lounge, FAQ and cookie policy addresses.
        /// </summary>
        private string GetUri(MenuSummaryInfo info)
        {
            var home = _launcherAppConfig?.HomeDomainUri?.TrimEnd('/');
            string OnHome(string contentId) => string.IsNullOrEmpty(home) ? null : home + contentId;
            var uri = Is(info, nameof(MenuIdInfo.Store)) ? OnHome(WebContentsProvider.Main)
                : Is(info, nameof(MenuIdInfo.Wishlist)) ? OnHome(WebContentsProvider.Wishlist)
                : Is(info, nameof(MenuIdInfo.Cart)) ? OnHome(WebContentsProvider.Cart)
                : Is(info, nameof(MenuIdInfo.PurchaseHistory)) ? _launcherAppConfig?.PurchaseHistoryUri
                : Is(info, nameof(MenuIdInfo.Lounge)) ? _launcherAppConfig?.LoungeUri
                : Is(info, nameof(MenuIdInfo.Faq)) ? _launcherAppConfig?.PurpleFaqUri
                : Is(info, nameof(MenuIdInfo.CookiePolicy)) ? _launcherAppConfig?.CookiePolicyUri
                : null;
            return string.IsNullOrEmpty(uri) ? null : uri;
        }

        /// <summary>
        /// Menu ids match whatever their case, as MenuIdInfo matches them.
        /// </summary>
        private static bool Is(MenuSummaryInfo info, string menuId) => string.Equals(info.Id, menuId, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// A game menu is the game's home item; a settings page is a plain item (it is no entry of
        /// the navigation bar); every other menu is a badged item of the bar.
        /// </summary>
        public PurpleMenuItem CreateMenuItem(MenuSummaryInfo info)
        {
            var item = info.Details is GameMenuInfo gameMenuInfo ? CreateGameMenuItem(gameMenuInfo.GamePod)
                : info.Group == MenuGroup.Setting ? new PurpleMenuItem()
                : CreateBadgedMenuItem();
            item.Id = info.Id;
            item.LabelId = info.LabelId ?? info.Label;
            item.MenuGroup = info.Group;
            item.MenuSubGroup = info.SubGroup;
            item.Uri = IsWebMenu(info) ? GetUri(info) : null;
            item.ComponentType = GetComponentType(info);
            item.IsSelectable = true;
            item.IsEnable = info.IsEnable;
            return item;
        }

        private static PurpleMenuItem CreateGameMenuItem(GamePods gamePod) => new PurpleHomeMenuItem { GamePod = gamePod };

        private static PurpleMenuItem CreateBadgedMenuItem() => new PurpleBadgedMenuItem();

        public void Clear()
        {
            _defaultMenus.Clear();
        }

        /// <summary>
        /// The group's default items; a group with none gives an empty list.
        /// </summary>
        public IEnumerable<PurpleMenuItem> GetDefaultMenus(Formula.Data.Menu.MenuGroup menuGroup)
        {
            return _defaultMenus.TryGetValue(menuGroup, out var menus) ? menus : new PurpleMenuItem[0];
        }

        /// <summary>
        /// Replaces the home menu's sub-menus with one item for each info, linked to that home menu.
        /// </summary>
        public void UpdatePurpleHomeSubMenuItem(PurpleHomeMenuItem purpleHomeMenuItem, IEnumerable<Formula.Data.Menu.HomeSubMenuInfo> subMenuInfos)
        {
            var subMenus = new List<PurpleHomeSubMenuItem>();
            foreach (var info in subMenuInfos ?? new Formula.Data.Menu.HomeSubMenuInfo[0])
            {
                subMenus.Add(new PurpleHomeSubMenuItem(purpleHomeMenuItem)
                {
                    Id = info.LabelId,
                    LabelId = info.LabelId,
                    Uri = info.Uri,
                    MenuGroup = purpleHomeMenuItem.MenuGroup,
                    IsEnable = true
                });
            }
            purpleHomeMenuItem.SubMenus = subMenus;
        }
    }
}

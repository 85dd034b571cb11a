/*
 * Holds the navigation bar's menu state. It tracks which menu is current in each of four areas
 * (top, main, game, hide), the setting menu kept apart from them, and the bound lists of badged
 * menus. The menu manager caches each group's list under the group's name and fills it from the
 * menu provider's defaults. Lookups by id or game pod search all groups. SetCurrentMenu puts a
 * menu in its group's area, clears the others and raises CurrentMenuChanged. UpdateCollection
 * refreshes the bound lists, and Clear resets everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autofac;

using Formula.Core.Extensions;
using Formula.Data.Game;
using Formula.Data.Menu;
using Formula.Domain;
using Formula.Infrastructure.LogD.Enums;
using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Game;

using ReactiveUI;

namespace ZalvoMex.Services
{
    public class NavigationViewContext : ReactiveObject, INavigationViewContext
    {
        private readonly IFrontViewController _frontViewController;
        private readonly Lazy<IMyGameService> _lazyMyGameService;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Caches each group's menu list under MenuGroup.ToString(); GetGroupMenus fills it,
        /// UpdateCollection replaces the Game entry, Clear empties it.
        /// </summary>
        private readonly Managers.IManager<IEnumerable<PurpleMenuItem>> _menuManager;
        private readonly IMenuProvider _menuProvider;

        private NavigationBarMenu _currentGameMenu;
        private NavigationBarMenu _currentHideMenu;
        private NavigationBarMenu _currentMainMenu;
        /// <summary>
        /// Starts as an empty item rather than null, and goes back to one on Clear or an unknown
        /// setting id.
        /// </summary>
        private PurpleMenuItem _currentSettingMenu = new PurpleMenuItem();
        private NavigationBarMenu _currentTopMenu;

        /// <summary>
        /// The three bound lists are created once and only reloaded through Reset, so views stay
        /// bound to the same collections.
        /// </summary>
        private DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> _installedGameMenus;
        private bool _isAdornerVisible;
        private DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> _mainServiceMenus;
        private DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> _myServiceMenus;

        /// <summary>
        /// _top_main backs StoreMenuGroup, _topMyGames MyGamesMenuGroup and _topShortcuts
        /// ContentsMenuGroup; UpdateCollection(MenuSubGroup) fills their Menus.
        /// </summary>
        private readonly PurpleMenuGroup _top_main = new PurpleMenuGroup();

        private readonly PurpleMenuGroup _topMyGames = new PurpleMenuGroup();

        private readonly PurpleMenuGroup _topShortcuts = new PurpleMenuGroup();
        /// <summary>
        /// Address of the last selection. Together with the menu id, it decides whether
        /// SetCurrentMenu treats a call as a repeat.
        /// </summary>
        private string _topUrl;
        /// <summary>
        /// Backing delegate of CurrentMenuChanged, raised by SetCurrentMenu and by
        /// SetCurrentSettingMenu when openSetting is true.
        /// </summary>
        private EventHandler<Events.MenuChangedEventArgs> _topUrlChanged;
        private string _pushCommandUri;

        public NavigationViewContext(IFrontViewController frontViewController, Lazy<IMyGameService> lazyMyGameService, ILogHandler logHandler,
                                     Managers.IManager<IEnumerable<PurpleMenuItem>> menuManager, IMenuProvider menuProvider)
        {
            _frontViewController = frontViewController;
            _lazyMyGameService = lazyMyGameService;
            _logHandler = logHandler;
            _menuManager = menuManager;
            _menuProvider = menuProvider;
            _installedGameMenus = new DynamicData.Binding.ObservableCollectionExtended<PurpleBadgedMenuItem>();
            _mainServiceMenus = new DynamicData.Binding.ObservableCollectionExtended<PurpleBadgedMenuItem>();
            _myServiceMenus = new DynamicData.Binding.ObservableCollectionExtended<PurpleBadgedMenuItem>();
        }

        public NavigationBarMenu CurrentTopMenu
        {
            get => _currentTopMenu;
            // The setters are private, so areas change only through SetCurrentMenu and the clear
            // methods. Each raises a property change only when the value differs.
            private set => this.RaiseAndSetIfChanged(ref _currentTopMenu, value);
        }

        public NavigationBarMenu CurrentMainMenu
        {
            get => _currentMainMenu;
            private set => this.RaiseAndSetIfChanged(ref _currentMainMenu, value);
        }

        public NavigationBarMenu CurrentGameMenu
        {
            get => _currentGameMenu;
            private set => this.RaiseAndSetIfChanged(ref _currentGameMenu, value);
        }

        public NavigationBarMenu CurrentHideMenu
        {
            get => _currentHideMenu;
            private set => this.RaiseAndSetIfChanged(ref _currentHideMenu, value);
        }

        public PurpleMenuItem CurrentSettingMenu
        {
            get => _currentSettingMenu;
            private set => this.RaiseAndSetIfChanged(ref _currentSettingMenu, value);
        }

        public PurpleMenuGroup MyGamesMenuGroup => _topMyGames;

        public PurpleMenuGroup StoreMenuGroup => _top_main;

        public PurpleMenuGroup ContentsMenuGroup => _topShortcuts;

        public DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> InstalledGameMenus => _installedGameMenus;

        public DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> MyServiceMenus => _myServiceMenus;

        public DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> MainServiceMenus => _mainServiceMenus;

        public bool IsAdornerVisible
        {
            get => _isAdornerVisible;
            set => this.RaiseAndSetIfChanged(ref _isAdornerVisible, value);
        }

        public string PushCommandUri
        {
            get => _pushCommandUri;
            set => this.RaiseAndSetIfChanged(ref _pushCommandUri, value);
        }

        public event EventHandler<Events.MenuChangedEventArgs> CurrentMenuChanged
        {
            add => _topUrlChanged += value;
            remove => _topUrlChanged -= value;
        }

        /// <summary>
        /// Clears all four areas and the remembered address, but leaves CurrentSettingMenu and
        /// raises no CurrentMenuChanged.
        /// </summary>
        public void ClearCurrentMenuAll()
        {
            CurrentTopMenu = null;
            CurrentMainMenu = null;
            CurrentGameMenu = null;
            CurrentHideMenu = null;
            _topUrl = null;
        }

        /// <summary>
        /// Clears the area whose current entry is this menu.
        /// </summary>
        public void ClearCurrentMenu(PurpleBadgedMenuItem menu)
        {
            if (menu == null)
                return;
            // Each area is compared separately; a menu that is current in no area changes nothing,
            // and _topUrl is kept either way.
            if (menu.Equals(CurrentTopMenu?.MenuItem))
                CurrentTopMenu = null;
            if (menu.Equals(CurrentMainMenu?.MenuItem))
                CurrentMainMenu = null;
            if (menu.Equals(CurrentGameMenu?.MenuItem))
                CurrentGameMenu = null;
            if (menu.Equals(CurrentHideMenu?.MenuItem))
                CurrentHideMenu = null;
        }

        public void SetCurrentMenu(string menuId, bool refresh = false)
        {
            // Only badged menus can be selected by id; an id naming a plain item, such as a
            // settings page, is logged and ignored.
            var menuItem = GetBadgedMenu(menuId);
            if (menuItem == null)
            {
                _logHandler?.WriteLog($"[{nameof(SetCurrentMenu)}] no menu {menuId}");
                return;
            }
            SetCurrentMenu(menuItem, refresh: refresh);
        }

        /// <summary>
        /// Makes the menu the one entry selected in the navigation bar: the area of its group holds
        /// it and the other areas are cleared. The address it opens is the content URI if given,
        /// else the sub-menu's, else the menu's own.
        /// </summary>
        public void SetCurrentMenu(PurpleBadgedMenuItem menuItem, PurpleHomeSubMenuItem homeSubMenuItem = null, bool refresh = false,
                                   string contentUri = null, EntityButtonType entityButtonType = EntityButtonType.None)
        {
            if (menuItem == null)
                return;
            // Address priority: with contentUri null, a sub-menu at /news and a menu at /home, the
            // address is /news.
            var uri = contentUri ?? homeSubMenuItem?.Uri ?? menuItem.Uri;
            // Reselecting the current menu with the same address does nothing unless refresh is
            // set; the same menu with a new address still goes through.
            if (!refresh && IsCurrentMenu(menuItem.Id) && uri == _topUrl)
                return;

            var current = new NavigationBarMenu(menuItem, homeSubMenuItem, entityButtonType);
            // Clearing first leaves at most one area holding a selection, and resets _topUrl
            // before the new address is stored.
            ClearCurrentMenuAll();
            // Game and GameService share the game area; any group not listed here, MyService for
            // one, goes to the top area.
            switch (menuItem.MenuGroup)
            {
                case MenuGroup.Main:
                    CurrentMainMenu = current;
                    break;
                case MenuGroup.Game:
                case MenuGroup.GameService:
                    CurrentGameMenu = current;
                    break;
                case MenuGroup.Hide:
                    CurrentHideMenu = current;
                    break;
                default:
                    CurrentTopMenu = current;
                    break;
            }
            _topUrl = uri;
            _logHandler?.WriteLog($"[{nameof(SetCurrentMenu)}] {menuItem.Id} {uri}");
            // Raised after the area and address are set, so handlers read the new state; the event
            // args are created empty.
            _topUrlChanged?.Invoke(this, new Events.MenuChangedEventArgs());
        }

        /// <summary>
        /// The setting menu is kept apart from the bar's areas; an unknown id leaves the empty item.
        /// With openSetting the change is announced, so the settings page opens on it.
        /// </summary>
        public void SetCurrentSettingMenu(string menuId, bool openSetting)
        {
            // GetMenu searches every group, so an item of any type may become the setting menu.
            CurrentSettingMenu = GetMenu(menuId) ?? new PurpleMenuItem();
            if (openSetting)
                _topUrlChanged?.Invoke(this, new Events.MenuChangedEventArgs());
        }

        public void UpdateCollectionAll()
        {
            // Only Main, MyService and Game change anything in UpdateCollection(MenuGroup); the
            // sub-group pass then refills the three top groups.
            foreach (MenuGroup menuGroup in Enum.GetValues(typeof(MenuGroup)))
                UpdateCollection(menuGroup);
            foreach (MenuSubGroup menuSubGroup in Enum.GetValues(typeof(MenuSubGroup)))
                UpdateCollection(menuSubGroup);
        }

        /// <summary>
        /// The group's menus, taken from the provider's defaults the first time a group is asked for.
        /// </summary>
        public IEnumerable<PurpleMenuItem> GetGroupMenus(MenuGroup menuGroup)
        {
            // The factory copies the provider's defaults with ToList, so later reordering under
            // this key never touches the provider's own list.
            return _menuManager.GetOrAdd(menuGroup.ToString(), () => _menuProvider.GetDefaultMenus(menuGroup).ToList());
        }

        public IEnumerable<T> GetGroupMenus<T>(MenuGroup menuGroup) where T : PurpleBadgedMenuItem
        {
            // OfType filters by runtime type, so plain PurpleMenuItem entries such as settings
            // pages are left out.
            return GetGroupMenus(menuGroup).OfType<T>();
        }

        public IEnumerable<T> GetEnabledGroupMenus<T>(MenuGroup menuGroup) where T : PurpleBadgedMenuItem
        {
            return GetGroupMenus<T>(menuGroup).Where(m => m.IsEnable);
        }

        public IEnumerable<PurpleHomeMenuItem> GetEnabledGameMenus()
        {
            return GetEnabledGroupMenus<PurpleHomeMenuItem>(MenuGroup.Game);
        }

        public IEnumerable<PurpleMenuItem> GetAll()
        {
            // Asks GetGroupMenus for every MenuGroup value in enum order, so an id lookup returns
            // the first match in that order.
            return Enum.GetValues(typeof(MenuGroup)).Cast<MenuGroup>().SelectMany(g => GetGroupMenus(g));
        }

        public IEnumerable<T> GetAll<T>() where T : PurpleMenuItem
        {
            return GetAll().OfType<T>();
        }

        public PurpleMenuItem GetMenu(string menuId)
        {
            // Id comparison here is exact and case-sensitive, unlike MenuProvider's own id
            // matching.
            return GetAll().FirstOrDefault(m => m.Id == menuId);
        }

        public T GetMenu<T>(string menuId) where T : PurpleMenuItem
        {
            return GetAll<T>().FirstOrDefault(m => m.Id == menuId);
        }

        public PurpleBadgedMenuItem GetBadgedMenu(string menuId)
        {
            return GetMenu<PurpleBadgedMenuItem>(menuId);
        }

        public PurpleHomeMenuItem GetGameMenu(GamePods gamePod)
        {
            // GamePod exists only on PurpleHomeMenuItem, so only game home menus are searched; the
            // first with the pod wins.
            return GetAll<PurpleHomeMenuItem>().FirstOrDefault(m => m.GamePod == gamePod);
        }

        public void SetHomeSubMenus(PurpleHomeMenuItem menuItem, IEnumerable<HomeSubMenuInfo> infos)
        {
            _menuProvider.UpdatePurpleHomeSubMenuItem(menuItem, infos);
        }

        /// <summary>
        /// Forgets every menu and selection, so the next look-up starts again from the provider.
        /// </summary>
        public void Clear()
        {
            ClearCurrentMenuAll();
            // The setting menu is reset here because ClearCurrentMenuAll leaves it as it is.
            CurrentSettingMenu = new PurpleMenuItem();
            _menuManager.RemoveAll();
            _menuProvider.Clear();
            UpdateCollectionAll();
            // The bound lists are emptied above; the empty groups they read are forgotten too.
            _menuManager.RemoveAll();
        }

        public void UpdateCollection(MenuGroup menuGroup)
        {
            switch (menuGroup)
            {
                case MenuGroup.Main:
                    // Only enabled badged menus reach the bound lists; disabled ones stay in the
                    // cache and can still be found by id.
                    Reset(_mainServiceMenus, GetEnabledGroupMenus<PurpleBadgedMenuItem>(menuGroup));
                    break;
                case MenuGroup.MyService:
                    Reset(_myServiceMenus, GetEnabledGroupMenus<PurpleBadgedMenuItem>(menuGroup));
                    break;
                case MenuGroup.Game:
                    // The game menus take the order of the user's games (the order they saved).
                    var order = _lazyMyGameService.Value.GetOrderedAllGame().ToList();
                    // Menus sort by the pod's position in the saved order. A pod missing from it
                    // has index -1 and sorts first. For example, order [B, A] with menus A, B, C
                    // gives C, B, A. OrderBy is stable, so several missing pods keep their order.
                    _menuManager.AddOrUpdate(menuGroup.ToString(), GetGroupMenus<PurpleHomeMenuItem>(menuGroup).OrderBy(x => order.IndexOf(x.GamePod)).ToList<PurpleMenuItem>());
                    // Reads the list just stored, so the bound list follows the saved order.
                    Reset(_installedGameMenus, GetEnabledGameMenus());
                    break;
            }
        }

        /// <summary>
        /// Fills the top group of the sub-group with the enabled menus of every group that belong to it.
        /// </summary>
        public void UpdateCollection(MenuSubGroup menuSubGroup)
        {
            // Sub-groups other than Game, Store and Contents have no top group and are skipped.
            var group = menuSubGroup == MenuSubGroup.Game ? _topMyGames
                : menuSubGroup == MenuSubGroup.Store ? _top_main
                : menuSubGroup == MenuSubGroup.Contents ? _topShortcuts
                : null;
            // Menus are drawn from every group, so any menu with this sub-group appears. Game
            // menus, whose SubGroup is Game, fill My Games.
            if (group != null)
                Reset(group.Menus, GetAll<PurpleBadgedMenuItem>().Where(m => m.IsEnable && m.MenuSubGroup == menuSubGroup));
        }

        public bool IsCurrentMenu(string menuId)
        {
            // A null id is never current; otherwise true when any area holds a menu with this id,
            // whatever its address.
            return menuId != null
                   && (CurrentTopMenu?.MenuItem?.Id == menuId || CurrentMainMenu?.MenuItem?.Id == menuId
                       || CurrentGameMenu?.MenuItem?.Id == menuId || CurrentHideMenu?.MenuItem?.Id == menuId);
        }

        public bool IsMenuEnabled(GamePods gamePod)
        {
            // False both when no menu exists for the pod and when its menu is disabled.
            return GetGameMenu(gamePod)?.IsEnable == true;
        }

        /// <summary>
        /// True when the game has a menu whose service has not ended.
        /// </summary>
        public bool IsInServiceMenu(GamePods gamePod)
        {
            // A pod with no menu counts as not in service.
            var menu = GetGameMenu(gamePod);
            return menu != null && menu.ServiceStatus == LnbMenuServiceStatus.Service;
        }

        public bool IsMoreThanOneGame()
        {
            // Skip(1).Any() is true for two or more game menus, enabled or not, without counting
            // them all.
            return GetGroupMenus<PurpleHomeMenuItem>(MenuGroup.Game).Skip(1).Any();
        }

        private static void Reset(DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> collection, IEnumerable<PurpleBadgedMenuItem> menus)
        {
            // Load replaces the whole content; ToList evaluates the query once before the
            // collection changes.
            collection.Load(menus.ToList());
        }
    }
}

/*
 * Reactive navigation state for the launcher's menus. It holds the current menu of each bar area
 * and the setting menu, three menu groups, and observable collections of installed game, my
 * service and main service menus. It offers lookups by id, group, type or game pod. As an
 * INotifyPropertyChanged and IReactiveObject, its properties can be bound and watched, and
 * CurrentMenuChanged reports selection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DynamicData.Binding;
using Formula.Data.Game;
using Formula.Data.Menu;
using Formula.Infrastructure.LogD.Enums;
using ZalvoMex.Events;
using ZalvoMex.Models;
using ReactiveUI;

namespace ZalvoMex.Services
{
    public interface INavigationViewContext : INotifyPropertyChanged, IReactiveObject, INotifyPropertyChanging, Splat.IEnableLogger
    {
        /// <summary>
        /// The current menu of each navigation bar area: top, main, game and hide.
        /// </summary>
        NavigationBarMenu CurrentTopMenu { get; }
        NavigationBarMenu CurrentMainMenu { get; }
        NavigationBarMenu CurrentGameMenu { get; }
        NavigationBarMenu CurrentHideMenu { get; }
        PurpleMenuItem CurrentSettingMenu { get; }

        PurpleMenuGroup MyGamesMenuGroup { get; }
        PurpleMenuGroup StoreMenuGroup { get; }
        PurpleMenuGroup ContentsMenuGroup { get; }

        /// <summary>
        /// Observable collections, so bound views follow items being added and removed.
        /// </summary>
        IObservableCollection<PurpleBadgedMenuItem> InstalledGameMenus { get; }
        IObservableCollection<PurpleBadgedMenuItem> MyServiceMenus { get; }
        IObservableCollection<PurpleBadgedMenuItem> MainServiceMenus { get; }

        void ClearCurrentMenuAll();
        void ClearCurrentMenu(PurpleBadgedMenuItem menu);

        void SetCurrentMenu(string menuId, bool refresh = false);

        /// <summary>
        /// Takes a menu item plus an optional home sub menu, refresh flag, content URI and entity
        /// button type, which defaults to None.
        /// </summary>
        void SetCurrentMenu(PurpleBadgedMenuItem menuItem,
                                                    PurpleHomeSubMenuItem homeSubMenuItem = null,
                                                    bool refresh = false, string contentUri = null,
                                                    EntityButtonType entityButtonType = EntityButtonType.None);

        void SetCurrentSettingMenu(string menuId, bool openSetting);

        event EventHandler<MenuChangedEventArgs> CurrentMenuChanged;

        void UpdateCollectionAll();

        IEnumerable<PurpleMenuItem> GetGroupMenus(MenuGroup menuGroup);
        /// <summary>
        /// The generic lookups are constrained to PurpleBadgedMenuItem and its subtypes.
        /// </summary>
        IEnumerable<T> GetGroupMenus<T>(MenuGroup menuGroup) where T : PurpleBadgedMenuItem;
        IEnumerable<T> GetEnabledGroupMenus<T>(MenuGroup menuGroup) where T : PurpleBadgedMenuItem;
        IEnumerable<PurpleHomeMenuItem> GetEnabledGameMenus();

        IEnumerable<PurpleMenuItem> GetAll();
        IEnumerable<T> GetAll<T>() where T : PurpleMenuItem;

        PurpleMenuItem GetMenu(string menuId);
        T GetMenu<T>(string menuId) where T : PurpleMenuItem;
        PurpleBadgedMenuItem GetBadgedMenu(string menuId);
        PurpleHomeMenuItem GetGameMenu(GamePods gamePod);

        void SetHomeSubMenus(PurpleHomeMenuItem menuItem, IEnumerable<HomeSubMenuInfo> infos);

        void Clear();

        /// <summary>
        /// Collections can be updated per MenuGroup, per MenuSubGroup, or all at once through
        /// UpdateCollectionAll.
        /// </summary>
        void UpdateCollection(MenuGroup menuGroup);
        void UpdateCollection(MenuSubGroup menuSubGroup);

        bool IsCurrentMenu(string menuId);

        bool IsMenuEnabled(GamePods gamePod);

        bool IsInServiceMenu(GamePods gamePod);

        bool IsMoreThanOneGame();
        /// <summary>
        /// Together with PushCommandUri, the only members with a setter.
        /// </summary>
        bool IsAdornerVisible { get; set; }
        string PushCommandUri { get; set; }
    }
}

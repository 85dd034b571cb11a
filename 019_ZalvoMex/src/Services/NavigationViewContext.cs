using System;
using System.Collections.Generic;

using Autofac;

using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Services.Game;

using ReactiveUI;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Reactive navigation state, so views bind to its menus and refresh when they change.
    /// </summary>
    public class NavigationViewContext : ReactiveObject, INavigationViewContext
    {
        private readonly IFrontViewController _frontViewController;
        /// <summary>
        /// Resolved lazily, so the game service is only built on first use.
        /// </summary>
        private readonly Lazy<IMyGameService> _lazyMyGameService;
        private readonly ILogHandler _logHandler;
        private readonly Managers.IManager<IEnumerable<PurpleMenuItem>> _menuManager;
        private readonly IMenuProvider _menuProvider;

        /// <summary>
        /// The currently selected entry in each navigation bar area.
        /// </summary>
        private NavigationBarMenu _currentGameMenu;
        private NavigationBarMenu _currentHideMenu;
        private NavigationBarMenu _currentMainMenu;
        /// <summary>
        /// Starts as an empty item, never null, so bindings have something to read before a real
        /// selection.
        /// </summary>
        private PurpleMenuItem _currentSettingMenu = new PurpleMenuItem();
        private NavigationBarMenu _currentTopMenu;

        /// <summary>
        /// Observable collections, so adding or removing a menu updates the bound view.
        /// </summary>
        private DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> _installedGameMenus;
        private bool _isAdornerVisible;
        private DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> _mainServiceMenus;
        private DynamicData.Binding.IObservableCollection<PurpleBadgedMenuItem> _myServiceMenus;

        /// <summary>
        /// The top menu groups are readonly and created up front, so bindings keep the same
        /// instance while its contents change.
        /// </summary>
        private readonly PurpleMenuGroup _top_main = new PurpleMenuGroup();

        private readonly PurpleMenuGroup _topMyGames = new PurpleMenuGroup();

        private readonly PurpleMenuGroup _topShortcuts = new PurpleMenuGroup();
        /// <summary>
        /// Changes to this URL are announced through the event below.
        /// </summary>
        private string _topUrl;
        private EventHandler<Events.MenuChangedEventArgs> _topUrlChanged;
    }
}

/*
 * Backs the main navigation bar, exposing the navigation context for binding and a command that
 * makes a chosen menu current. Construction rebuilds the context before anything shows. The
 * context is emptied, and the menu provider gets the menu config plus the in-service or installed
 * game configs of each game in the user's order. All menu collections are then refreshed, and the
 * default-menu handler picks and opens its menu. The bar's enabled flag follows the front-view
 * controller and is off while a front view is showing. As an IRoutableViewModel, it takes its host
 * screen from the Splat locator.
 */
using ZalvoMex.Common.Navigation;
using Formula.Services.Platform.Data.Contents;
using System.Windows.Input;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.ThirdPartySignIn;
using Formula.View.Core;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.WebService;
using ReactiveUI;
using Splat;
using System.Linq;
using Formula.Data.Menu;
// ReSharper disable PossibleMultipleEnumeration

namespace ZalvoMex.ViewModels
{
    public class MainNavigationViewModel : NGPViewModelBase, IMainNavigationViewModel, IRoutableViewModel
    {
        private readonly IAdvertisementService _advertisementService;
        private readonly ICustomerChatBotService _customerChatBotService;
        private readonly IFrontViewController _frontViewController;
        private readonly IGamePreOrderService _gamePreOrderService;
        private readonly IGameRequestService _gameRequestService;
        private readonly ILogHandler _logHandler;
        private readonly IMenuStorageService _menuStorageService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly ISpecialTooltipService _specialTooltipService;
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IWebContentsController _webContentsController;
        private NavigationBarMenu _currentGameMenu;
        private PurpleBadgedMenuItem _currentGnbSelectionMenuItem;
        private PurpleHomeMenuItem _currentHomeMenuItem;
        private NavigationBarMenu _currentMainMenu;
        private NavigationBarMenu _currentTopMenu;
        private bool _isActivateFrontView;
        private bool _isContentsMenuGroupExpanded;
        private bool _isMyGamesMenuGroupExpanded;
        private bool _isNavigationBarEnabled;
        private bool _isStoreMenuGroupExpanded;
        private SpecialTooltipContentInfo _specialTooltipContent;
        private readonly ICommand _navigateCommand;
        private readonly IScreen _hostScreen;

        /// <summary>
        /// Made when the main shell opens after a sign-in (the shell routed to it): the menus are made
        /// again from the menu config and the user's games, and the default menu opens.
        /// </summary>
        public MainNavigationViewModel(INavigationViewContext navigationViewContext, IFrontViewController frontViewController, IGameRequestService gameRequestService,
            ILogHandler logHandler, IMenuStorageService menuStorageService, IWebContentsController webContentsController, IMenuProvider menuProvider,
            MenuConfig menuConfig, IMyGameService myGameService, IDefaultMenuHandler defaultMenuHandler)
        {
            _navigationViewContext = navigationViewContext;
            _frontViewController = frontViewController;
            _gameRequestService = gameRequestService;
            _logHandler = logHandler;
            _menuStorageService = menuStorageService;
            _webContentsController = webContentsController;
            // The shell the navigation opened this view model in is the current screen.
            _hostScreen = Locator.Current.GetService<IScreen>();
            // Passes refresh: true, unlike the constructor's call that opens the default menu.
            _navigateCommand = ReactiveCommand.Create<PurpleBadgedMenuItem>(menu => _navigationViewContext.SetCurrentMenu(menu, refresh: true));

            _navigationViewContext.Clear();
            // SelectMany flattens each game's configs into one sequence, in the order of the
            // user's game list. A game with no in-service or installed config adds nothing.
            menuProvider.UpdateMenuConfig(menuConfig, myGameService.GetOrderedAllGame().SelectMany(myGameService.GetInServiceOrInstalledGameConfigs));
            _navigationViewContext.UpdateCollectionAll();
            defaultMenuHandler.SetDefaultMenu();
            var defaultMenu = defaultMenuHandler.GetDefaultMenu();
            // When the handler has no default menu, no menu is made current here.
            if (defaultMenu != null)
            {
                _navigationViewContext.SetCurrentMenu(defaultMenu.MenuItem);
            }

            // The bar is enabled while no front view shows over the window.
            _isNavigationBarEnabled = _frontViewController.Status != FrontViewStatus.Showing;
            // Later status changes go through the property setter, so bindings are notified. The
            // direct field write above raises nothing, which is enough during construction.
            _frontViewController.StatusChanged += (s, e) => IsNavigationBarEnabled = e.Status != FrontViewStatus.Showing;
        }

        public string UrlPathSegment => nameof(MainNavigationViewModel);

        public IScreen HostScreen => _hostScreen;

        /// <summary>
        /// The menus and the current menus the bar shows.
        /// </summary>
        public INavigationViewContext NavigationViewContext => _navigationViewContext;

        /// <summary>
        /// Takes a menu of the bar, which becomes the current menu (its page shows).
        /// </summary>
        public ICommand NavigateCommand => _navigateCommand;

        /// <summary>
        /// True unless the front-view controller reports Showing; any other status enables the bar.
        /// </summary>
        public bool IsNavigationBarEnabled
        {
            get => _isNavigationBarEnabled;
            private set => this.RaiseAndSetIfChanged(ref _isNavigationBarEnabled, value);
        }
    }
}

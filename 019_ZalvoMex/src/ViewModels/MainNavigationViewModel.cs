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
// ReSharper disable PossibleMultipleEnumeration

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// View model for the main navigation bar: tracks the current top, main and game menus and
    /// which menu groups are expanded.
    /// </summary>
    public class MainNavigationViewModel : NGPViewModelBase, IMainNavigationViewModel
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
        /// <summary>
        /// The selected navigation item is held apart from the current home item below, so the two
        /// can differ.
        /// </summary>
        private PurpleBadgedMenuItem _currentGnbSelectionMenuItem;
        private PurpleHomeMenuItem _currentHomeMenuItem;
        private NavigationBarMenu _currentMainMenu;
        private NavigationBarMenu _currentTopMenu;
        private bool _isActivateFrontView;
        private bool _isContentsMenuGroupExpanded;
        private bool _isMyGamesMenuGroupExpanded;
        /// <summary>
        /// Also held apart from _isActivateFrontView, so the bar's enabled state is tracked on its
        /// own.
        /// </summary>
        private bool _isNavigationBarEnabled;
        private bool _isStoreMenuGroupExpanded;
        private SpecialTooltipContentInfo _specialTooltipContent;
        private readonly ICommand _navigateCommand;
        /// <summary>
        /// Host screen for ReactiveUI routing.
        /// </summary>
        private readonly IScreen _hostScreen;
    }
}

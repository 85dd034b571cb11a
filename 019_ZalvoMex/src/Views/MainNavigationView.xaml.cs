using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Formula.View.Core;
using ReactiveUI;
using Splat;
using ZalvoMex.Controls;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Menu;
using ZalvoMex.ViewModels;
using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

using System.Diagnostics.CodeAnalysis;
using System.CodeDom.Compiler;
using System.Windows.Media.Animation;

namespace ZalvoMex.Views;

public partial class MainNavigationView : MainNavigationViewBase, IViewMouseEvent
{
    public MainNavigationView()
    {
        InitializeComponent();
        _navigationViewContext = Locator.Current.GetService<INavigationViewContext>();
        _navigateService = Locator.Current.GetService<INavigateService>();
        _contents = new Manager<Tuple<IViewFor, object>>();
        _gameControls = new Manager<Tuple<IViewFor, object>>();
        // The launcher's home page (the web host's main page, in the home browser) shows in the
        // content area until a menu's page does.
        _homeWebContentViewModel = Locator.Current.GetService<HomeWebContentViewModel>();
        _homeWebContentViewModel.Initialize(null, Locator.Current.GetService<ZalvoMex.Services.WebService.WebContentsProvider>().GetUri(ZalvoMex.Services.WebService.WebContentsProvider.Main));
        HomeWebContentView.ViewModel = _homeWebContentViewModel;
        // Shown, the view shows the current menu's page, and each menu that becomes current after.
        this.WhenActivated(d =>
        {
            EventHandler<Events.MenuChangedEventArgs> onMenuChanged = (s, e) => Dispatcher.Invoke(ShowCurrentMenu);
            _navigationViewContext.CurrentMenuChanged += onMenuChanged;
            d(System.Reactive.Disposables.Disposable.Create(() => _navigationViewContext.CurrentMenuChanged -= onMenuChanged));
            ShowCurrentMenu();
        });
    }

    /// <summary>
    /// The current menu's content (made once for each menu, once for all games: its view model,
    /// with the game or menu it shows, and that view model's view) shows in the content area; a game menu's game screen
    /// shows beside it. A menu with no content leaves the page as it was.
    /// </summary>
    private void ShowCurrentMenu()
    {
        var menu = (_navigationViewContext.CurrentGameMenu ?? _navigationViewContext.CurrentMainMenu ?? _navigationViewContext.CurrentTopMenu
                    ?? _navigationViewContext.CurrentHideMenu)?.MenuItem;
        if (menu?.ComponentType == null || Equals(menu, _previousNavigationBarMenu?.MenuItem))
            return;

        _previousNavigationBarMenu = new NavigationBarMenu(menu);
        // The games share one page, as they share the home browser: it moves to the game shown.
        var content = _contents.GetOrAdd(menu is PurpleHomeMenuItem ? menu.ComponentType.Name : menu.Id, () => Create(menu.ComponentType, viewModel =>
        {
            if (viewModel is IDefaultContentViewModel defaultContent)
                defaultContent.MenuId = menu.Id;
        }));
        if (content.Item2 is IGameContentViewModel gameContent && menu is PurpleHomeMenuItem homeMenu)
            gameContent.GamePod = homeMenu.GamePod;
        _currentContentViewModel = content.Item2;
        ContentHost.Content = content.Item1;

        var control = menu is PurpleHomeMenuItem
            ? _gameControls.GetOrAdd(menu.Id, () => Create(typeof(GameControlViewModel), viewModel => ((GameControlViewModel)viewModel).GameId = menu.Id))
            : null;
        _currentControlViewModel = control?.Item2;
        GameControlHost.Content = control?.Item1;
    }

    /// <summary>
    /// A view model made through the navigation service, paired with its view.
    /// </summary>
    private Tuple<IViewFor, object> Create(Type viewModelType, Action<object> initViewModel)
    {
        var viewModel = _navigateService.CreateViewModel(viewModelType, initViewModel);
        var view = ViewLocator.Current.ResolveView(viewModel);
        if (view != null)
            view.ViewModel = viewModel;
        return Tuple.Create(view, viewModel);
    }

    /// <summary>
    /// A press forwarded from outside: this view has no open part that closes on it, so it is not handled.
    /// </summary>
    public bool HandleMouseDownEvent(System.Windows.Input.MouseButtonEventArgs args) => false;

    public static readonly DependencyProperty ShowLocalNavigationBarProperty;
    public static readonly DependencyProperty CurrentContentMenuItemProperty;
    public static readonly DependencyProperty SpecialTooltipBindingElementProperty;

    /// <summary>
    /// Injected services the navigation view uses to switch content, show dimming and badges, and
    /// dispatch menu clicks.
    /// </summary>
    private readonly AppManager _appManager;
    /// <summary>
    /// Two separate managers keep content views and game-control views apart, each pairing a view
    /// with its view model.
    /// </summary>
    private readonly IManager<Tuple<IViewFor, object>> _contents;
    private readonly IDimmingNativeService _dimmingNativeService;
    private readonly IManager<Tuple<IViewFor, object>> _gameControls;
    private readonly IGameRequestService _gameRequestService;
    private readonly IMenuBadgeService _menuBadgeService;
    /// <summary>
    /// Every registered click handler receives menu clicks, so adding one extends menu behaviour
    /// without changing this view.
    /// </summary>
    private readonly IEnumerable<IMenuClickHandler> _menuClickHandlers;
    private readonly INavigateService _navigateService;
    private readonly INavigationViewContext _navigationViewContext;
    private readonly SelfUpdateContext _selfUpdateContext;
    private readonly HomeWebContentViewModel _homeWebContentViewModel;
    /// <summary>
    /// Current view models are held as object because content and control views may take any view
    /// model type.
    /// </summary>
    private object _currentContentViewModel;
    private object _currentControlViewModel;
    /// <summary>
    /// Previous menu is kept so the view can tell a new selection from reselecting the same menu
    /// item.
    /// </summary>
    private NavigationBarMenu _previousNavigationBarMenu;
}

using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Formula.View.Core;
using ReactiveUI;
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

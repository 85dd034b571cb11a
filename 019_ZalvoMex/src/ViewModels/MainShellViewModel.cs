using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ReactiveUI;
using Formula.Core;
using Formula.Services.Log.Handlers;
using ZalvoMex.Cef;
using ZalvoMex.Handlers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.WebService;
// ReSharper disable ObjectCreationAsStatement
// ReSharper disable PossibleMultipleEnumeration

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Main window shell: owns logout, refresh, browser navigation commands, the front view,
    /// dimming and the count of open message boxes.
    /// </summary>
    public class MainShellViewModel : PurpleShellViewModelBase
    {
        /// <summary>
        /// Seconds allowed for logout.
        /// </summary>
        private const int LogoutTimeoutSeconds = 10;
        /// <summary>
        /// Seconds used as the refresh interval.
        /// </summary>
        private const int RefreshIntervalSeconds = 3;
        private readonly AppManager _appManager;
        private readonly AppSettingProcessor _appSettingProcessor;
        /// <summary>
        /// Async-capable lock, for critical sections that contain an await.
        /// </summary>
        private readonly AsyncLock _asyncLock;
        private readonly IChangeAccountHandler _changeAccountHandler;
        private readonly ChromiumWebBrowserManager _chromiumWebBrowserManager;
        private readonly IDialogMessageService _dialogMessageService;
        private readonly IDimmingNativeService _dimmingNativeService;
        private readonly IFrontViewController _frontViewController;
        private readonly IAdvertisementService _advertisementService;
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IGameContext _gameContext;
        private readonly IIdentificationService _identificationService;
        private readonly ILogHandler _logHandler;
        private readonly IMenuController _menuController;
        private readonly INotificationService _notificationService;
        private readonly UpdateServiceStarter _updateServiceStarter;
        private readonly IWebContentsController _webContentsController;
        private readonly IWindowsNotificationService _windowsNotificationService;
        private readonly INavigationViewContext _navigationViewContext;
        private readonly GameAutoService _gameAutoService;
        /// <summary>
        /// Plain monitor lock, for synchronous critical sections only.
        /// </summary>
        private readonly object _lock;
        private WebBrowserContext _browserContext;
        private bool _isWebCommandBarEnabled;
        private bool _isAdornerVisible;
        private bool _isClosed;
        private bool _isCommandBarEnabled;
        private bool _isCommandBarVisible;
        private bool _isFrontViewVisible;
        /// <summary>
        /// Kept as a field so a logout already in progress can be detected.
        /// </summary>
        private bool _isLoggingOut;
        private bool _isNativeDimmed;
        /// <summary>
        /// A counter rather than a flag, so several message boxes can be open at once; it only
        /// reaches zero when all of them are closed.
        /// </summary>
        private int _numberOfShowingMessageBoxes;
        private bool _isRefreshing;
        private readonly ICommand _logoutCommand;
        /// <summary>
        /// The browser navigation commands are not readonly, so they can be rebuilt when the
        /// browser context changes.
        /// </summary>
        private ICommand _goBackCommand;
        private ICommand _goForwardCommand;
        private ICommand _refreshCommand;
        private readonly ICommand _openSettingCommand;
        private readonly ICommand _exitCommand;

        public MainShellViewModel(AppManager appManager, IChangeAccountHandler changeAccountHandler, ILogHandler logHandler,
            IWebContentsController webContentsController, INavigationViewContext navigationViewContext, IFrontViewController frontViewController,
            SignInWebViewController signInWebViewController, ISignInService signInService)
        {
            _appManager = appManager;
            _changeAccountHandler = changeAccountHandler;
            _logHandler = logHandler;
            _lock = new object();
            _asyncLock = new AsyncLock();
            _logoutCommand = ReactiveCommand.CreateFromTask(LogoutAsync);
            _exitCommand = ReactiveCommand.Create(appManager.Shutdown);
            ChangeAccountCommand = ReactiveCommand.CreateFromTask(changeAccountHandler.ChangeAccountAsync);
            SignInWebView = signInWebViewController;
            CloseSignInWebViewCommand = ReactiveCommand.Create(signInService.CloseLogInWebView);
            _webContentsController = webContentsController;
            _navigationViewContext = navigationViewContext;
            _frontViewController = frontViewController;
            _openSettingCommand = ReactiveCommand.Create(() => _navigationViewContext.SetCurrentMenu(nameof(Formula.Data.Menu.MenuIdInfo.Setting)));
            InitializeWebCommands();
        }

        public ICommand LogoutCommand => _logoutCommand;

        public ICommand ExitCommand => _exitCommand;

        #region The main window's web commands, settings and front views

        /// <summary>
        /// The browser the back, forward and refresh commands steer: the current menu's, when it
        /// shows a web page (a game's home, a web menu).
        /// </summary>
        private string _browserContextName;
        private ICommand _closeFrontViewCommand;

        public ICommand GoBackCommand => _goBackCommand;

        public ICommand GoForwardCommand => _goForwardCommand;

        public ICommand RefreshCommand => _refreshCommand;

        /// <summary>
        /// Opens the settings page.
        /// </summary>
        public ICommand OpenSettingCommand => _openSettingCommand;

        /// <summary>
        /// Closes the front view showing; the next one, if any, shows.
        /// </summary>
        public ICommand CloseFrontViewCommand => _closeFrontViewCommand;

        public bool IsWebCommandBarEnabled
        {
            get => _isWebCommandBarEnabled;
            private set => this.RaiseAndSetIfChanged(ref _isWebCommandBarEnabled, value);
        }

        /// <summary>
        /// True while the front views (tutorial, beta guide, front banner) show over the window.
        /// </summary>
        public bool IsFrontViewVisible
        {
            get => _isFrontViewVisible;
            private set => this.RaiseAndSetIfChanged(ref _isFrontViewVisible, value);
        }

        /// <summary>
        /// Back, forward and refresh go to the web contents controller while the current menu shows
        /// a web page; a refresh is taken once in RefreshIntervalSeconds. Shown, the shell follows
        /// the current menu and the front views.
        /// </summary>
        private void InitializeWebCommands()
        {
            var canSteerWebPage = this.WhenAnyValue(x => x.IsWebCommandBarEnabled);
            _goBackCommand = ReactiveCommand.Create(() => _webContentsController.Back(_browserContextName), canSteerWebPage);
            _goForwardCommand = ReactiveCommand.Create(() => _webContentsController.Forward(_browserContextName), canSteerWebPage);
            _refreshCommand = ReactiveCommand.CreateFromTask(RefreshAsync, canSteerWebPage);
            _closeFrontViewCommand = ReactiveCommand.Create(() => _frontViewController.CloseFrontView());
            this.WhenActivated(d =>
            {
                EventHandler<Events.MenuChangedEventArgs> onMenuChanged = (s, e) => OnCurrentMenuChanged();
                EventHandler<FrontViewStatusArgs> onFrontViewStatusChanged = (s, e) => IsFrontViewVisible = e.Status == FrontViewStatus.Showing;
                _navigationViewContext.CurrentMenuChanged += onMenuChanged;
                _frontViewController.StatusChanged += onFrontViewStatusChanged;
                d(System.Reactive.Disposables.Disposable.Create(() =>
                {
                    _navigationViewContext.CurrentMenuChanged -= onMenuChanged;
                    _frontViewController.StatusChanged -= onFrontViewStatusChanged;
                }));
                IsFrontViewVisible = _frontViewController.Status == FrontViewStatus.Showing;
                OnCurrentMenuChanged();
            });
        }

        private void OnCurrentMenuChanged()
        {
            var menu = (_navigationViewContext.CurrentGameMenu ?? _navigationViewContext.CurrentMainMenu ?? _navigationViewContext.CurrentTopMenu
                        ?? _navigationViewContext.CurrentHideMenu)?.MenuItem;
            _browserContextName = menu is Models.PurpleHomeMenuItem ? Core.Enums.BrowserContextName.Home : menu?.Uri != null ? menu.Id : null;
            IsWebCommandBarEnabled = _browserContextName != null;
        }

        private async Task RefreshAsync()
        {
            if (_isRefreshing)
            {
                return;
            }

            _isRefreshing = true;
            try
            {
                _webContentsController.Refresh(_browserContextName);
                await Task.Delay(TimeSpan.FromSeconds(RefreshIntervalSeconds)).ConfigureAwait(false);
            }
            finally
            {
                _isRefreshing = false;
            }
        }

        #endregion

        /// <summary>
        /// Change of account, beside log-out: back to the sign-in shell, the saved account kept.
        /// </summary>
        public ICommand ChangeAccountCommand { get; }

        /// <summary>
        /// The login web page of a sub account's sign-in (the multi-play panel's add), shown over the
        /// window while that sign-in waits on it.
        /// </summary>
        public SignInWebViewController SignInWebView { get; }

        /// <summary>
        /// Closes that page: the sign-in waiting on it ends canceled (the page is the one the sign-in
        /// services share).
        /// </summary>
        public ICommand CloseSignInWebViewCommand { get; }

        /// <summary>
        /// Log-out back to the sign-in shell; one already in progress is not started again, and
        /// it is given LogoutTimeoutSeconds.
        /// </summary>
        private async Task LogoutAsync()
        {
            if (_isLoggingOut)
            {
                return;
            }

            _isLoggingOut = true;
            try
            {
                var signOut = _appManager.SignOutAsync(keepSession: false);
                if (await Task.WhenAny(signOut, Task.Delay(TimeSpan.FromSeconds(LogoutTimeoutSeconds))).ConfigureAwait(false) != signOut)
                {
                    _logHandler.WriteLog("[MainShellViewModel] log-out timed out");
                }
            }
            finally
            {
                _isLoggingOut = false;
            }
        }
    }
}

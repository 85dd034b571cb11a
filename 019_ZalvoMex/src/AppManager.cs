using Formula.Core;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Formula.View.Core;
using ZalvoMex.Services;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SignIn;
using ZalvoMex.ViewModels;
using ZalvoMex.Services.Agent;
using ReactiveUI;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Splat;

namespace ZalvoMex
{
    /// <summary>
    /// Holds the app-wide services for navigation, restart sign-in info, notifications, modules and
    /// the agent.
    /// </summary>
    public class AppManager
    {
        private readonly ILauncherActivatorFactory _launcherActivatorFactory;
        /// <summary>
        /// Lazy, so the notification service is resolved only on first use, not when AppManager is
        /// built.
        /// </summary>
        private readonly Lazy<INotificationService> _lazyNotificationService;
        private readonly ILogHandler _logHandler;
        private readonly INavigateService _navigateService;
        private readonly IRestartSignInInfoService _restartSignInInfoService;
        /// <summary>
        /// These three are not readonly, unlike the fields above, so they can be assigned after
        /// construction.
        /// </summary>
        private IModuleService _moduleService;
        private ILanleDorAgentService _lanleDorAgentService;
        private EventHandler _eventHandler;
        /// <summary>
        /// The update services started after the sign-in, stopped at sign-out.
        /// </summary>
        private UpdateServiceStarter _updateServiceStarter;

        public AppManager(
            ILauncherActivatorFactory launcherActivatorFactory,
            Lazy<INotificationService> lazyNotificationService,
            ILogHandler logHandler,
            INavigateService navigateService,
            IRestartSignInInfoService restartSignInInfoService)
        {
            _launcherActivatorFactory = launcherActivatorFactory;
            _lazyNotificationService = lazyNotificationService;
            _logHandler = logHandler;
            _navigateService = navigateService;
            _restartSignInInfoService = restartSignInInfoService;
        }

        /// <summary>
        /// The start after a sign-in: the services the main shell needs are started for the user,
        /// then the main shell opens (and the sign-in shell, the window before it, closes).
        /// </summary>
        public async Task StartAfterSignInAsync(MainUser mainUser)
        {
            // Resolved now, not in the constructor: the agent service is built from AppManager.
            _moduleService = Locator.Current.GetService<IModuleService>();
            _lanleDorAgentService = Locator.Current.GetService<ILanleDorAgentService>();
            _logHandler.WriteLog($"[AppManager] signed in: {mainUser.Info.UserId}");

            // The starts that follow a sign-in go here, in this one place: the user's game list
            // (MyGameService), the launcher's self-update (UpdateServiceStarter), the modules
            // (_moduleService) and notifications; the front views go after the main shell opens.
            await UserContext.LoadAsync(mainUser).ConfigureAwait(false);
            var myGameService = Locator.Current.GetService<Services.Game.IMyGameService>();
            await myGameService.InitializeAsync().ConfigureAwait(false);
            var gameUserContext = Locator.Current.GetService<Services.Game.IGameUserContext>();
            await gameUserContext.PopulateAsync(mainUser).ConfigureAwait(false);
            // Started with --uninstall: the game of --game-id is removed.
            var options = Locator.Current.GetService<Infrastructure.ExecutingOptions>();
            var uninstallConfig = options.IsUninstall ? await myGameService.GetLatestGameConfigAsync(options.GamePod).ConfigureAwait(false) : null;
            if (uninstallConfig != null)
            {
                await Locator.Current.GetService<Services.Game.IGamePlayManager>().UninstallGameAsync(uninstallConfig.GameId).ConfigureAwait(false);
            }
            // The agent keeps the sub accounts of each game, those signed in again above among them.
            await _lanleDorAgentService.StartAgentAsync(mainUser, gameUserContext.AllGameUsers.Where(x => x.User is SubUser)
                .GroupBy(x => x.GameId).ToDictionary(x => x.Key, x => x.Select(u => u.User.Info.UserId).ToList())).ConfigureAwait(false);
            StartUpdateServices();

            // The main shell opens on the main navigation (its menus and pages).
            await OpenShellAsync<MainShellViewModel, MainNavigationViewModel>().ConfigureAwait(false);

            // The start's own arguments (a nc-purple: link that started the launcher among them)
            // are acted on as a second start's are.
            ActivateLauncher(Environment.GetCommandLineArgs().Skip(1));

            // The front views (tutorial, beta guide, front banner) show over the main shell, one
            // after another, each while it needs showing.
            var frontViewController = Locator.Current.GetService<IFrontViewController>();
            frontViewController.UnRegisterAll();
            frontViewController.Register(Locator.Current.GetService<TutorialViewModel>(), Locator.Current.GetService<BetaGuideViewModel>(),
                Locator.Current.GetService<FrontBannerViewModel>());
            _ = frontViewController.ShowFrontViewsAsync()
                .ContinueWith(t => _logHandler.WriteException(t.Exception, nameof(StartAfterSignInAsync)), TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Notifications (with the tray icon), then the launcher's own update and the modules, which
        /// run beside the main shell; a start that fails is logged.
        /// </summary>
        private void StartUpdateServices()
        {
            try
            {
                _ = _lazyNotificationService.Value;
                _updateServiceStarter = Locator.Current.GetService<UpdateServiceStarter>();
                _updateServiceStarter?.StartAsync();
            }
            catch (Exception e)
            {
                _logHandler.WriteException(e, "[AppManager] the update services did not start");
            }
        }

        /// <summary>
        /// True once the user signed out: the sign-in shell then signs in no one by itself.
        /// </summary>
        public bool HasSignedOut { get; private set; }

        /// <summary>
        /// Log-out (the saved session is forgotten) or change of account (it is kept, so the saved
        /// account signs in again): the gates' user is cleared, what was started for the user
        /// stops, and the sign-in shell opens again (the main shell closes).
        /// </summary>
        public async Task SignOutAsync(bool keepSession)
        {
            HasSignedOut = true;
            await Locator.Current.GetService<MainSignInService>().SignOutAsync(keepSession).ConfigureAwait(false);
            _moduleService?.Clear();
            if (_updateServiceStarter != null)
            {
                await _updateServiceStarter.StopAsync().ConfigureAwait(false);
            }

            await UserContext.LoadAsync(null).ConfigureAwait(false);
            if (_lanleDorAgentService != null)
            {
                await _lanleDorAgentService.StopAgentAsync().ConfigureAwait(false);
            }

            await OpenShellAsync<SignInShellViewModel>().ConfigureAwait(false);
        }

        /// <summary>
        /// Opens the shell's window; the window before it closes (NavigateService).
        /// </summary>
        protected virtual Task OpenShellAsync<TShellViewModel>() where TShellViewModel : ShellViewModelBase =>
            _navigateService.NavigateWindowAsync<TShellViewModel>(null, false);

        /// <summary>
        /// Opens the shell's window routed to the view model (018's navigation); the window before
        /// it closes.
        /// </summary>
        protected virtual Task OpenShellAsync<TShellViewModel, TViewModel>()
            where TShellViewModel : ShellViewModelBase where TViewModel : IRoutableViewModel =>
            _navigateService.NavigateWindowAsync<TShellViewModel, TViewModel>(clearRouteStack: true);

        /// <summary>
        /// Ends the program: closing the last window does not (the app shuts down explicitly).
        /// </summary>
        public void Shutdown() => System.Windows.Application.Current.Shutdown();

        /// <summary>
        /// Acts on a start's arguments (a second start's, handed over) through a new activator.
        /// </summary>
        public void ActivateLauncher(System.Collections.Generic.IEnumerable<string> args)
            => _launcherActivatorFactory.Create().Activate(args);
    }
}

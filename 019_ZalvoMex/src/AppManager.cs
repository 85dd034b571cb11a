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
        /// Acts on a start's arguments (a second start's, handed over) through a new activator.
        /// </summary>
        public void ActivateLauncher(System.Collections.Generic.IEnumerable<string> args)
            => _launcherActivatorFactory.Create().Activate(args);
    }
}

using Formula.Core;
using Formula.Database;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Formula.View.Core;
using ZalvoMex.Events;
using ZalvoMex.Events.Auth;
using ZalvoMex.Events.Guide;
using ZalvoMex.Events.MinorApp;
using ZalvoMex.Events.Modules;
using ZalvoMex.Models.Sign;
using ZalvoMex.Services;
using ZalvoMex.Services.AppManagers;
using ZalvoMex.Services.Auth;
using ZalvoMex.Services.Launcher;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SagaHistory;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.Server;
using ZalvoMex.ViewModels;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.DaypassPromotion;
using ZalvoMex.Services.Notify;
using ZalvoMex.ViewModels.Folders;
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
    }
}

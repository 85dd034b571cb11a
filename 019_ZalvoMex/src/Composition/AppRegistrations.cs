using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autofac;
using Formula.Agents.Managers;
using Formula.Agents.PririTro;
using Formula.Core.Handlers;
using Formula.Data.Launcher;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.Logis;
using Formula.Install;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Managers.AppsFlyer;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Services;
using Formula.States.Extensions.Autofac;
using Formula.Storage;
using Formula.Updaters;
using log4net;
using Splat;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Composition
{
    /// <summary>
    /// The app's registrations of every service that loads without WPF (the libraries and the
    /// app's own services); the views and view models are registered apart, in ViewRegistrations.
    /// The start-up and the tests build the container through this one class.
    /// </summary>
    public static class AppRegistrations
    {
        /// <summary>
        /// The log handler the start makes first; storage, configs and the Logis client are read
        /// only when a log needs them, so they may come after it. The handler keeps the first value
        /// each gives, so storage must be there (opened or not) before the first log.
        /// </summary>
        public static LogHandler CreateLogHandler(Func<IFileStorageService> fileStorageService, Func<LauncherAppConfig> launcherAppConfig,
            Func<ILogisService> logisService, Func<ILogDService> logDService, string appVersion)
        {
            LogHandler logHandler = null;
            logHandler = new LogHandler(
                new Lazy<ILogger>(CreateLogger),
                new Lazy<IFileStorageService>(fileStorageService),
                () => launcherAppConfig()?.ErrorReportConfigInfo,
                new Lazy<IAppsFlyerServiceManager>(() => new AppsFlyerServiceManager(logHandler)),
                appVersion,
                false,
                new Lazy<ILogisService>(logisService),
                new Lazy<ILogDService>(logDService));
            return logHandler;
        }

        /// <summary>
        /// Registers the objects the start made before the container, then the services built from
        /// them.
        /// </summary>
        public static ContainerBuilder RegisterServices(this ContainerBuilder builder, ExecutingOptions options, ILogHandler logHandler,
            IAppConfigurationService appConfigurationService, IFileConfigurationService fileConfigurationService,
            LauncherAppConfig launcherAppConfig, IFileStorageService fileStorageService, params Assembly[] stateEventHandlerAssemblies)
        {
            builder.RegisterInstance(options);
            builder.RegisterInstance(logHandler).As<ILogHandler>().ExternallyOwned();
            builder.RegisterInstance(appConfigurationService).As<IAppConfigurationService>();
            builder.RegisterInstance(fileConfigurationService).As<IFileConfigurationService>();
            builder.RegisterInstance(launcherAppConfig);
            builder.RegisterInstance(fileStorageService).As<IFileStorageService>().ExternallyOwned();
            // The code looks services up through Splat; the start points Splat at this container.
            builder.Register(c => Locator.Current).As<IReadonlyDependencyResolver>().ExternallyOwned();

            // 015
            builder.RegisterType<CorePropertyHandler>().As<ICorePropertyHandler>().SingleInstance();

            // 013: one API gate for the configured gateway; the API services work through it.
            builder.RegisterType<ApiErrorHandler>().As<IApiErrorHandler>().SingleInstance();
            builder.Register(c => new ApiGate(c.Resolve<ILogHandler>(), launcherAppConfig.ApiGate, launcherAppConfig.AppId, c.Resolve<IApiErrorHandler>()))
                   .SingleInstance();
            builder.RegisterType<PurpleOnApiService>().As<IPurpleOnApiService>().SingleInstance();
            builder.RegisterType<ContiApiService>().As<IContiApiService>().SingleInstance();
            builder.RegisterType<PreOrderApiService>().As<IPreOrderApiService>().SingleInstance();
            builder.RegisterType<ChatBotApiService>().As<IChatBotApiService>().SingleInstance();
            builder.RegisterType<NewPostInquiryApiService>().As<INewPostInquiryApiService>().SingleInstance();
            builder.RegisterType<PurplePartnersService>().As<IPurplePartnersService>().SingleInstance();
            builder.RegisterType<CommunityApiService>().As<ICommunityApiService>().SingleInstance();
            builder.RegisterType<InternetCafeService>().As<IInternetCafeService>().SingleInstance();
            builder.RegisterType<GameDataService>().As<IGameDataService>().SingleInstance();

            // 021, 027
            builder.RegisterType<UpdateSystem>().As<IUpdateSystem>().SingleInstance();
            builder.RegisterType<InstallerExecutorFactory>().As<IInstallerExecutorFactory>().SingleInstance();

            // 005, 006
            builder.RegisterType<LanleDorAgentLogger>().As<ILanleDorAgentLogger>().SingleInstance();
            // The agent program sits in the folder the config names for this system's bitness.
            var lanleDorPath = Environment.Is64BitOperatingSystem ? launcherAppConfig.LanleDorInfo?.Path64Bit : launcherAppConfig.LanleDorInfo?.Path32Bit;
            builder.Register(c => new LanleDorAgentManager(c.Resolve<ILanleDorAgentLogger>(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, lanleDorPath ?? string.Empty), options.AccountCompanyCode))
                   .AsSelf().As<ILanleDorAgentManager>().SingleInstance();
            builder.RegisterType<PurpleOnProxyExecutor>().As<IPurpleOnProxyExecutor>().SingleInstance();
            builder.Register(c => new PurpleOnProxyManager(c.Resolve<IPurpleOnProxyExecutor>(), c.Resolve<ILogHandler>()))
                   .As<IPurpleOnProxyManager>().SingleInstance();

            // 019: the app's own services.
            builder.Register(c => new CliGate(c.Resolve<ILogHandler>(), launcherAppConfig.CliGate, launcherAppConfig.AppId, launcherAppConfig.ProgramId))
                   .SingleInstance();
            builder.RegisterType<AppManager>().SingleInstance();
            builder.RegisterType<AppSettingProcessor>().SingleInstance();
            // Settings: each setting kept in file storage, saved as it changes.
            builder.RegisterType<AppSettingService>().SingleInstance();
            // A setting's change handed on: alarms to the talk tool, remote play's auto run to its proxy.
            builder.RegisterType<UseAlarmChangedHandler>().SingleInstance();
            builder.RegisterType<PurpleOnAutoRunChangedHandler>().SingleInstance();
            builder.Register(c => new AppSettingMappingBuilder()
                .Map<Models.AlarmSetting>(b => b.Add(nameof(Models.AlarmSetting.UseAlarm), c.Resolve<UseAlarmChangedHandler>()))
                .Map<Models.GeneralSetting>(b => b.Add(nameof(Models.GeneralSetting.RunPurpleOn), c.Resolve<PurpleOnAutoRunChangedHandler>()))
                .Build()).SingleInstance();
            builder.RegisterType<AppSetting>().SingleInstance();
            builder.RegisterType<UserSettingContext>().As<IUserSettingContext>().SingleInstance();
            builder.RegisterType<AppLanguageController>().As<IAppLanguageController>().SingleInstance();
            builder.RegisterBuildCallback(c => UserContext.Initialize(c.Resolve<IUserSettingContext>(), c.Resolve<ILogHandler>()));
            builder.RegisterType<LanleDorAgentService>().As<ILanleDorAgentService>().SingleInstance();
            builder.RegisterType<PurpleBoxHandlerManager>().SingleInstance();
            builder.RegisterType<RoleService>().SingleInstance();
            builder.RegisterGeneric(typeof(Manager<>)).As(typeof(IManager<>))
                   .WithParameter(new NamedParameter("valueFactory", null)).SingleInstance();
            builder.RegisterType<AuthenticateService>().As<IAuthenticateService>().SingleInstance();
            builder.RegisterType<AutoLoginHandler>().As<IAutoLoginHandler>().SingleInstance();
            builder.RegisterType<DownloadService>().As<IDownloadService>().SingleInstance();
            builder.RegisterType<FrontViewController>().As<IFrontViewController>().SingleInstance();
            builder.RegisterType<GameChecker>().As<IGameChecker>().SingleInstance();
            builder.RegisterType<GamePlayController>().As<IGamePlayController>().SingleInstance();
            builder.RegisterType<GamePlayManager>().As<IGamePlayManager>().SingleInstance();
            builder.RegisterType<GamePlayStateHandler>().As<IGamePlayStateHandler>().SingleInstance();
            builder.RegisterType<GameStatusManager>().As<IGameStatusManager>().SingleInstance();
            builder.RegisterType<GameUserCharacterHandler>().As<IGameUserCharacterHandler>().SingleInstance();
            builder.RegisterType<GameUserStateHandler>().As<IGameUserStateHandler>().SingleInstance();
            builder.RegisterType<MyGameService>().As<IMyGameService>().SingleInstance();
            builder.RegisterType<GameArgumentsFactory>().As<IGameArgumentsFactory>().SingleInstance();
            builder.RegisterType<GameContentsController>().As<IGameContentsController>().SingleInstance();
            builder.RegisterType<GameInfoService>().As<IGameInfoService>().SingleInstance();
            builder.RegisterType<GameInstallService>().As<IGameInstallService>().SingleInstance();
            builder.RegisterType<GameLogger>().As<IGameLogger>().SingleInstance();
            builder.RegisterType<GamePlayPreparationService>().As<IGamePlayPreparationService>().SingleInstance();
            builder.RegisterType<GamePlayValidator>().As<IGamePlayValidator>().SingleInstance();
            builder.RegisterType<GameServiceStatusCoreProvider>().As<IGameServiceStatusCoreProvider>().SingleInstance();
            builder.RegisterType<GameServiceStatusProvider>().As<IGameServiceStatusProvider>().SingleInstance();
            builder.RegisterType<GameSettingStorageService>().As<IGameSettingStorageService>().SingleInstance();
            builder.RegisterType<GameStatusRefreshService>().As<IGameStatusRefreshService>().SingleInstance();
            builder.RegisterType<GameUninstallController>().As<IGameUninstallController>().SingleInstance();
            builder.RegisterType<GameAutoService>().SingleInstance();
            // IdentificationService is out of the build (README); the request service holds it and
            // calls none of its members.
            builder.RegisterType<GameRequestService>().As<IGameRequestService>()
                   .WithParameter(TypedParameter.From<PolicyValidator.IIdentificationService>(null)).SingleInstance();
            builder.RegisterType<GameUninstallRegistryService>().As<IGameUninstallRegistryService>().SingleInstance();
            builder.RegisterType<GameUninstallService>().As<IGameUninstallService>().SingleInstance();
            builder.RegisterType<RequirementDownloadService>().As<IRequirementDownloadService>().SingleInstance();
            builder.RegisterType<RequirementPackageProvider>().As<IRequirementPackageProvider>().SingleInstance();
            builder.RegisterType<RequirementPackageService>().As<IRequirementPackageService>().SingleInstance();
            builder.RegisterType<ReservedInstallationService>().As<IReservedInstallationService>().SingleInstance();
            builder.RegisterType<LauncherActivatorFactory>().As<ILauncherActivatorFactory>().SingleInstance();
            // Second start: the main window hands window messages to this handler.
            builder.RegisterType<ReceiveMessageHandler>().As<Formula.View.Core.IWin32MessageHandler>().SingleInstance();
            builder.Register(c => new MainUserInfoService(c.Resolve<UserInfoRepository>(), c.Resolve<ILogHandler>(), launcherAppConfig.MultiAccountMaxCount))
                   .As<IMainUserInfoService>().SingleInstance();
            builder.RegisterType<MenuStorageService>().As<IMenuStorageService>().SingleInstance();
            builder.RegisterType<MenuProvider>().As<IMenuProvider>().SingleInstance();
            // The main window's menus: MenuConfig.json, read once at the start, and its ids.
            fileConfigurationService.UpdateMenuConfig(new Formula.Data.Models.ServiceRegion(), out var menuConfig);
            menuConfig = menuConfig ?? new Formula.Data.Menu.MenuConfig();
            menuConfig.Menus = menuConfig.Menus ?? new System.Collections.Generic.List<Formula.Data.Menu.MenuSummaryInfo>();
            builder.RegisterInstance(menuConfig);
            builder.RegisterInstance(new Formula.Data.Menu.MenuIdInfo(menuConfig));
            builder.RegisterType<NavigationViewContext>().As<INavigationViewContext>().SingleInstance();
            builder.RegisterType<DefaultMenuHandler>().As<IDefaultMenuHandler>().SingleInstance();
            builder.RegisterType<ModuleChecker>().As<IModuleChecker>().SingleInstance();
            builder.RegisterType<ModuleProcessorManager>().As<IModuleProcessorManager>().SingleInstance();
            builder.RegisterType<ModuleServiceContextManager>().As<IModuleServiceContextManager>().SingleInstance();
            builder.RegisterType<ModuleStateHandler>().As<IModuleStateHandler>().SingleInstance();
            builder.RegisterType<ModuleController>().As<IModuleController>().SingleInstance();
            builder.RegisterType<ModuleService>().As<IModuleService>().SingleInstance();
            // Modules and the box tool: each game's module executor is made from the
            // modules ModuleConfig.json lists for this network.
            fileConfigurationService.UpdateModuleConfig(options.ServiceNetwork, new Formula.Data.Models.ServiceRegion(), out var moduleConfigs);
            builder.RegisterInstance(moduleConfigs ?? new System.Collections.Generic.List<Formula.Data.Modules.IModuleConfig>())
                   .As<System.Collections.Generic.IList<Formula.Data.Modules.IModuleConfig>>();
            builder.RegisterType<ModuleProcessorManagerFactory>().SingleInstance();
            builder.Register(c => new Manager<IModuleExecutor>(c.Resolve<ModuleProcessorManagerFactory>().CreateModuleExecutor))
                   .As<IManager<IModuleExecutor>>().SingleInstance();
            builder.Register(c => new Manager<IModuleUpdater>(c.Resolve<ModuleProcessorManagerFactory>().CreateModuleUpdater))
                   .As<IManager<IModuleUpdater>>().SingleInstance();
            builder.RegisterType<PurpleBoxService>().As<IPurpleBoxService>().SingleInstance();
            builder.RegisterType<Services.Script.PurpleScriptService>().As<Services.Script.IPurpleScriptService>().SingleInstance();
            builder.RegisterType<NcMaintenanceServiceFactory>().As<INcMaintenanceServiceFactory>().SingleInstance();
            builder.RegisterType<OpenBrowserHandler>().As<IOpenBrowserHandler>().SingleInstance();
            builder.RegisterType<PurpleBoxHandler>().AsSelf().As<IPurpleBoxHandler>().SingleInstance();
            builder.RegisterType<PurpleTalkHandler>().AsSelf().As<IPurpleBoxHandler>().PreserveExistingDefaults().SingleInstance();
            builder.RegisterType<PurpleBoxReceiver>().As<IPurpleBoxReceiver>().SingleInstance();
            builder.RegisterType<PurpleBoxSender>().As<IPurpleBoxSender>().SingleInstance();
            builder.RegisterType<PurpleTalkSender>().As<IPurpleTalkSender>().SingleInstance();
            // The talk tool's calls: its token, the talk menu's badge, the benchmark
            // dialog's state and the pages it opens.
            builder.RegisterType<PurpleTalkReceiver>().As<IPurpleTalkReceiver>().SingleInstance();
            builder.RegisterType<MenuBadgeService>().As<IMenuBadgeService>().SingleInstance();
            builder.RegisterType<BenchmarkService>().As<IBenchmarkService>().SingleInstance();
            builder.RegisterType<PurpleDataManager>().As<IPurpleDataManager>().SingleInstance();
            builder.RegisterType<SignInProvider>().As<ISignInProvider>().SingleInstance();
            // Sign-in: the main sign-in service on the container's gates, its workflows, and the
            // automatic steps the sign-in shell runs by type.
            builder.RegisterType<SignInWebViewController>().SingleInstance();
            // The browsers' purple: scheme, where the login web page hands back its result.
            builder.RegisterType<Cef.CefHandlers.SchemeHandlerFactory>().SingleInstance();
            builder.RegisterType<SignInWorkflowFactory>().As<ISignInWorkflowFactory>().SingleInstance();
            builder.RegisterType<UserInfoFactory>().As<IUserInfoFactory>().SingleInstance();
            builder.RegisterType<MainSignInValidator>().SingleInstance();
            builder.RegisterType<MainSignInService>().AsSelf().As<ISignInService>().SingleInstance();
            builder.RegisterType<TokenSignInStep>().Keyed<ISignInStep>(AutoSignInStepType.Token);
            builder.RegisterType<SessionSignInStep>().Keyed<ISignInStep>(AutoSignInStepType.Session);
            builder.RegisterType<RestartSignInStep>().Keyed<ISignInStep>(AutoSignInStepType.Restart);
            // More accounts: each sub-user signs in on gates of its own, made by the
            // gate factory, and at most the config's count of them is kept.
            builder.RegisterType<GateFactory>().As<IGateFactory>().SingleInstance();
            builder.RegisterType<SubSignInValidator>().SingleInstance();
            builder.RegisterType<SubSignInService>();
            builder.RegisterType<ChangeAccountHandler>().As<IChangeAccountHandler>().SingleInstance();
            builder.RegisterType<SignUpService>().As<ISignUpService>().SingleInstance();
            builder.RegisterType<SignUpWebViewController>().SingleInstance();
            builder.RegisterType<SingleSignOnService>().SingleInstance();
            builder.RegisterType<SpecialTooltipService>().As<ISpecialTooltipService>().SingleInstance();
            builder.RegisterType<UpdateInfoChecker>().As<IUpdateInfoChecker>().SingleInstance();
            // The launcher's own update: each task handler runs one update at a time.
            builder.RegisterType<SelfUpdateLogger>().As<ISelfUpdateLogger>().SingleInstance();
            builder.RegisterType<SelfUpdateCopier>();
            builder.RegisterType<SelfUpdateProcessor>();
            builder.RegisterType<SelfUpdateTaskHandler>().As<ISelfUpdateTaskHandler>();
            builder.RegisterType<SelfUpdateContext>().SingleInstance();
            builder.RegisterType<PurpleMinorUpdateService>().AsSelf().As<IPurpleUpdateCenterManager>().SingleInstance();
            builder.RegisterType<SelfUpdateService>().As<ISelfUpdateService>().SingleInstance();
            builder.RegisterType<SwitchSelfUpdateService>().As<ISwitchSelfUpdateService>().SingleInstance();
            // The start after sign-in: modules and the launcher's own update, on the
            // scheduler's timers (no config names their intervals: game status every 10 minutes,
            // self-update checks every hour).
            builder.RegisterType<UpdateServiceStarter>().SingleInstance();
            builder.RegisterType<ModuleUpdateHandlerManager>().SingleInstance();
            builder.Register(c => new SchedulingService(c.Resolve<ILogHandler>(), TimeSpan.FromMinutes(10).TotalMilliseconds, TimeSpan.FromHours(1).TotalMilliseconds))
                   .As<ISchedulingService>().SingleInstance();
            // The launcher's own entry among the games, for its self-update: the config's game id and
            // update server, installed in the program's folder.
            if (!string.IsNullOrEmpty(launcherAppConfig.GameId) && !string.IsNullOrEmpty(launcherAppConfig.UpdateServerAddress))
                builder.RegisterBuildCallback(c => c.Resolve<IManager<Formula.Data.Models.Game>>().AddOrUpdate(launcherAppConfig.GameId, new Formula.Data.Models.Game
                {
                    GameId = launcherAppConfig.GameId,
                    UpdateServerAddress = launcherAppConfig.UpdateServerAddress,
                    InstallPath = AppDomain.CurrentDomain.BaseDirectory,
                    GetLanguagePak = () => string.Empty,
                }));
            // DalsaNex.ini and UpdatedList.dat sit in the program's folder.
            builder.Register(c => new DalsaNexManager(AppDomain.CurrentDomain.BaseDirectory, c.Resolve<ILogHandler>(), c.Resolve<IMaintenanceHandler>()))
                .As<IDalsaNexManager>().SingleInstance();
            builder.RegisterType<Services.Notifications.SystemPushMessageService>().As<Services.Notifications.ISystemPushMessageService>().SingleInstance();
            builder.RegisterType<DimmingNativeService>().As<IDimmingNativeService>().SingleInstance();
            builder.RegisterType<NotificationService>().As<INotificationService>().SingleInstance();
            // Handlers whose interfaces declare no member yet.
            builder.RegisterType<LogDHandler>().As<ILogDHandler>().SingleInstance();
            builder.RegisterType<AppsFlyerHandlerManager>().As<IAppsFlyerHandlerManager>().SingleInstance();
            builder.RegisterType<CloudFileSyncController>().As<ICloudFileSyncController>().SingleInstance();
            builder.RegisterType<InternetCafeServiceHandler>().As<IInternetCafeServiceHandler>().SingleInstance();
            builder.RegisterType<ExternalBrowserController>().As<IExternalBrowserController>().SingleInstance();
            builder.RegisterType<AppServiceContainer>().As<IAppServiceContainer>().SingleInstance();
            // Contents from the content service, in the locale the region settings give.
            builder.RegisterType<RegionSettingService>().As<IRegionSettingService>().SingleInstance();
            builder.RegisterType<NcContentService>().As<INcContentService>().SingleInstance();
            builder.RegisterType<AdvertisementService>().As<IAdvertisementService>().SingleInstance();
            // Terms and EULA: the game's EULA file from the content service.
            builder.RegisterType<TermsFileManager>().As<ITermsFileManager>().SingleInstance();
            // The controller settings' game pads (002).
            builder.RegisterType<GamePadService>().As<IGamePadService>().SingleInstance();
            // Each game's setting, for the game settings page.
            builder.RegisterType<GameSettingHandler>().SingleInstance();
            builder.RegisterType<PromotionService>().As<IPromotionService>().SingleInstance();
            // One update status context per game, made on first ask, with the progress context its jobs show.
            builder.Register(c => new ProgressContextManager(gameId => new UpdateStatusContext { GameId = gameId, ProgressContext = new ProgressContext() }))
                   .As<IProgressContextManager>().SingleInstance();
            // Each game's presenters, made on first ask: its progress context and its update-centre context show its jobs' progress.
            builder.RegisterType<Services.Presenters.GameProgressContextPresenter>();
            builder.RegisterType<Services.Presenters.UpdateCenterPresenter>();
            builder.RegisterType<UpdateErrorHandlerFactory>().SingleInstance();
            builder.Register(c =>
                   {
                       var context = c.Resolve<IComponentContext>();
                       return new Services.Presenters.PresenterManager(new (Services.Presenters.PresenterType, Func<Services.Presenters.IPresenter>)[]
                       {
                           (Services.Presenters.PresenterType.Game, () => context.Resolve<Services.Presenters.GameProgressContextPresenter>()),
                           (Services.Presenters.PresenterType.Game, () => context.Resolve<Services.Presenters.UpdateCenterPresenter>()),
                       });
                   })
                   .As<Services.Presenters.IPresenterManager>().SingleInstance();
            builder.RegisterType<Services.Presenters.PresenterServiceProvider>().As<Services.Presenters.IPresenterServiceProvider>().SingleInstance();
            builder.RegisterType<GameUpdatableService>().As<IGameUpdatableService>().SingleInstance();
            builder.RegisterType<Services.UpdateCenter.UpdateCenterContextFactory>().SingleInstance();
            builder.RegisterType<Services.UpdateCenter.UpdateCenterContextSupplier>().As<Services.UpdateCenter.IUpdateCenterContextSupplier>().SingleInstance();
            builder.RegisterType<Services.UpdateCenter.UpdateCenterTaskHandler>().As<Services.UpdateCenter.IUpdateCenterTaskHandler>().SingleInstance();
            builder.RegisterType<UserInfoRepository>().AsSelf().As<IUserInfoRepository>().SingleInstance();
            builder.RegisterType<SubUserInfoService>().As<ISubUserInfoService>().SingleInstance();
            builder.RegisterType<SubUserController>().As<ISubUserController>().SingleInstance();
            // The selected game, the game users of every game and the users' play state.
            builder.RegisterType<GameContext>().As<IGameContext>().SingleInstance();
            builder.RegisterType<Models.GameUsers.GameUserProvider>().As<Models.GameUsers.IGameUserProvider>().SingleInstance();
            builder.RegisterType<GameUserContext>().As<IGameUserContext>().SingleInstance();
            builder.RegisterType<Models.GameUsers.GamePlayMonitor>().As<Models.GameUsers.IGamePlayMonitor>().SingleInstance();
            builder.RegisterType<Services.RequiredPackages.WebView2Service>().As<Services.RequiredPackages.IWebView2Service>().SingleInstance();
            builder.RegisterType<NcClientFactory>().As<INcClientFactory>().SingleInstance();
            builder.RegisterType<MaintenanceRoleCheckHandler>().SingleInstance();
            builder.RegisterType<MaintenanceHandler>().As<IMaintenanceHandler>().SingleInstance();
            builder.RegisterType<RoleOptionProvider>().As<IRoleOptionProvider>().SingleInstance();
            builder.RegisterType<RestartSignInInfoService>().As<IRestartSignInInfoService>().SingleInstance();
            builder.RegisterType<Services.PurpleOn.PurpleOnService>().As<Services.PurpleOn.IPurpleOnService>().SingleInstance();

            // The game job pipeline: its channels' processors come from the container.
            Type[] installProcessors = { typeof(GameOutLinkInstaller), typeof(GameDownloadInstaller), typeof(GameUninstaller) };
            Type[] updateProcessors = { typeof(GameUpdater), typeof(GameFileInspector), typeof(PurpleUpdater) };
            Type[] executeProcessors = { typeof(PcGameExecutor) };
            builder.RegisterTypes(installProcessors.Concat(updateProcessors).Concat(executeProcessors).ToArray());
            builder.RegisterType<GameUpdateChannelHandler>().SingleInstance();
            builder.Register(c =>
                   {
                       var scope = c.Resolve<ILifetimeScope>();
                       return new GameJobPipeline(scope.Resolve, installProcessors, updateProcessors, executeProcessors, c.Resolve<GameUpdateChannelHandler>());
                   })
                   .As<IGameJobPipeline>().SingleInstance();
            builder.RegisterType<GameJobBuilderFactory>().As<IGameJobBuilderFactory>().SingleInstance();

            // 017, 030: the state pipeline's channels, hub and bus, and the event handlers found in
            // the assemblies given (the program's own).
            builder.AddStates(stateEventHandlerAssemblies);

            return builder;
        }

        /// <summary>
        /// Splat's logger over the app's log4net log.
        /// </summary>
        private static ILogger CreateLogger()
        {
            var log = LogManager.GetLogger(typeof(AppRegistrations));
            return new ActionLogger(
                (message, level) => Write(log, level, message, null),
                (message, type, level) => Write(log, level, message, null),
                (exception, message, level) => Write(log, level, message, exception),
                (exception, message, type, level) => Write(log, level, message, exception));
        }

        private static void Write(ILog log, LogLevel level, string message, Exception exception)
        {
            switch (level)
            {
                case LogLevel.Debug: log.Debug(message, exception); break;
                case LogLevel.Info: log.Info(message, exception); break;
                case LogLevel.Warn: log.Warn(message, exception); break;
                case LogLevel.Error: log.Error(message, exception); break;
                default: log.Fatal(message, exception); break;
            }
        }
    }
}

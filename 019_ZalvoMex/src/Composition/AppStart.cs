using System;
using System.Globalization;
using System.Threading.Tasks;
using Autofac;
using Formula.AppsFlyer;
using Formula.Core.Handlers;
using Formula.Core.Helpers;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Infrastructure.ApplicationInsights;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.Storage;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;

namespace ZalvoMex.Composition
{
    /// <summary>
    /// The start's steps before any window, in the program's order: the log handler first, then
    /// (with the command line's options) the configs, storage, the log back-ends and the
    /// container's registrations.
    /// App.OnStartup runs them; the tests run them the same way, on a config folder of their own.
    /// </summary>
    public sealed class AppStart : IDisposable
    {
        private const int TimeoutSeconds = 10;

        private readonly string _version;
        private readonly string _configDirectory;
        private readonly CorePropertyHandler _corePropertyHandler = new CorePropertyHandler();

        public AppStart(string version, string configDirectory = null)
        {
            _version = version;
            _configDirectory = configDirectory;
            // Storage and configs are read only when a log needs them, so they may come after it:
            // storage is made here and opened by Load, LogD is made from the config Load reads.
            LogHandler = AppRegistrations.CreateLogHandler(() => FileStorageService, () => LauncherAppConfig, () => new LogisService(), CreateLogDService, version);
            FileStorageService = new FileStorageService(LogHandler);
        }

        public LogHandler LogHandler { get; }

        public LauncherAppConfig LauncherAppConfig { get; private set; }

        public FileStorageService FileStorageService { get; }

        public string LauncherId { get; private set; }

        public ServiceRegion ServiceRegion { get; private set; }

        /// <summary>
        /// Reads the configs for the user's region, opens storage, joins the log back-ends the config
        /// turns on and registers the program's services.
        /// </summary>
        public ContainerBuilder Load(ExecutingOptions options, params System.Reflection.Assembly[] stateEventHandlerAssemblies)
        {
            // The web services' timeout when they are given none.
            TimeoutProvider.SetTimeoutSeconds(TimeoutSeconds);

            var appConfigurationService = new AppConfigurationService(null, new Lazy<ILogHandler>(() => LogHandler), _configDirectory);
            var fileConfigurationService = new FileConfigurationService(LogHandler, _version, configDirectory: _configDirectory);
            // The region the user chose, GLOBAL until one is chosen; the configs are read for it.
            Enum.TryParse(appConfigurationService.Get(AppConfigurationService.ServiceRegionKey), out ServiceRegionType serviceRegionType);
            ServiceRegion = new ServiceRegion { RegionType = serviceRegionType };
            LauncherAppConfig = fileConfigurationService.LoadLauncherAppConfig(options.ServiceNetwork, ServiceRegion);

            FileStorageService.OpenStorage(LauncherAppConfig.AppName);
            LauncherId = GetLauncherId();

            // The log back-ends the config turns on.
            AppInsights.EndpointAddress = LauncherAppConfig.AppInsightsEndpointUri;
            LogHandler.ResetAppInsights(LauncherAppConfig.AppInsightsKey, LauncherId);
            if (!string.IsNullOrEmpty(LauncherAppConfig.AppsFlyerHostUri))
            {
                AppsFlyerService.EventsHost = LauncherAppConfig.AppsFlyerHostUri;
            }

            var builder = new ContainerBuilder().RegisterServices(options, LogHandler, appConfigurationService, fileConfigurationService,
                LauncherAppConfig, FileStorageService, stateEventHandlerAssemblies);
            builder.RegisterInstance(_corePropertyHandler).As<ICorePropertyHandler>();
            builder.RegisterInstance(ServiceRegion);
            // The language the user chose before (kept in the storage opened above) is the UI's from the start.
            builder.RegisterBuildCallback(c => c.Resolve<IAppLanguageController>().ChangeLanguage(c.Resolve<AppSetting>().GeneralSetting.AppLanguage));
            // The map log and the contents' region settings go through the API gate the config names.
            if (LauncherAppConfig.ApiGate != null)
            {
                builder.RegisterBuildCallback(c => AddMapLog(c.Resolve<ApiGate>()));
                builder.RegisterBuildCallback(c => UpdateRegionSettingsAsync(c.Resolve<INcContentService>(), c.Resolve<IRegionSettingService>()));
            }

            return builder;
        }

        /// <summary>
        /// The region settings the contents are asked for in, from the content service.
        /// </summary>
        private static async Task UpdateRegionSettingsAsync(INcContentService contentService, IRegionSettingService regionSettingService)
        {
            regionSettingService.UpdateDictionary(await contentService.GetContentRegionSettingAsync());
        }

        /// <summary>
        /// The map log, on the API gate, with this machine's details.
        /// </summary>
        private void AddMapLog(ApiGate apiGate)
        {
            LogHandler.AddMapLogService(apiGate, LauncherAppConfig.AppId, LauncherId, _version);
            LogHandler.SetMapInfo(DeviceInfoHelper.GetOSVersion(), RegionInfo.CurrentRegion.TwoLetterISORegionName, RegionHelper.GetCLDRStringFromTimeZone(),
                DeviceInfoHelper.GetMacAddress(), DeviceInfoHelper.GetMainBoardInfo());
        }

        /// <summary>
        /// The launcher's id, made on the first start and kept in storage.
        /// </summary>
        private string GetLauncherId()
        {
            var launcherId = FileStorageService.GetObjectOrDefaultValueSync(FileStorageKeys.LauncherId, () => string.Empty);
            if (string.IsNullOrEmpty(launcherId))
            {
                launcherId = Guid.NewGuid().ToString();
                FileStorageService.AddOrUpdateObjectSync(FileStorageKeys.LauncherId, launcherId);
            }

            return launcherId;
        }

        /// <summary>
        /// None until the config names a LogD host; the session header comes from the container's
        /// property handler.
        /// </summary>
        private ILogDService CreateLogDService()
        {
            return string.IsNullOrEmpty(LauncherAppConfig?.LogDHostUri)
                ? null
                : new LogDService(LauncherAppConfig.LogDHostUri, LauncherId, LauncherAppConfig.AppName, _corePropertyHandler);
        }

        public void Dispose()
        {
            FileStorageService?.Dispose();
            LogHandler.Dispose();
        }
    }
}

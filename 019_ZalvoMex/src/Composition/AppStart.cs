using System;
using Autofac;
using Formula.Core.Helpers;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;

namespace ZalvoMex.Composition
{
    /// <summary>
    /// The start's steps before any window, in the program's order: the log handler first, then
    /// (with the command line's options) the configs, storage and the container's registrations.
    /// App.OnStartup runs them; the tests run them the same way, on a config folder of their own.
    /// </summary>
    public sealed class AppStart : IDisposable
    {
        private const int TimeoutSeconds = 10;

        private readonly string _version;
        private readonly string _configDirectory;

        public AppStart(string version, string configDirectory = null)
        {
            _version = version;
            _configDirectory = configDirectory;
            // Storage and configs are read only when a log needs them, so they may come after it.
            LogHandler = AppRegistrations.CreateLogHandler(() => FileStorageService, () => LauncherAppConfig, () => new LogisService(), () => null, version);
        }

        public LogHandler LogHandler { get; }

        public LauncherAppConfig LauncherAppConfig { get; private set; }

        public FileStorageService FileStorageService { get; private set; }

        /// <summary>
        /// Reads the configs, opens storage and registers the program's services.
        /// </summary>
        public ContainerBuilder Load(ExecutingOptions options, params System.Reflection.Assembly[] stateEventHandlerAssemblies)
        {
            // The web services' timeout when they are given none.
            TimeoutProvider.SetTimeoutSeconds(TimeoutSeconds);

            var appConfigurationService = new AppConfigurationService(null, new Lazy<ILogHandler>(() => LogHandler), _configDirectory);
            var fileConfigurationService = new FileConfigurationService(LogHandler, _version, configDirectory: _configDirectory);
            LauncherAppConfig = fileConfigurationService.LoadLauncherAppConfig(options.ServiceNetwork, new ServiceRegion());

            var fileStorageService = new FileStorageService(LogHandler);
            fileStorageService.OpenStorage(LauncherAppConfig.AppName);
            FileStorageService = fileStorageService;

            return new ContainerBuilder().RegisterServices(options, LogHandler, appConfigurationService, fileConfigurationService,
                LauncherAppConfig, FileStorageService, stateEventHandlerAssemblies);
        }

        public void Dispose()
        {
            FileStorageService?.Dispose();
            LogHandler.Dispose();
        }
    }
}

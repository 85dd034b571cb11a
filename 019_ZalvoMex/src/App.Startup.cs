using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using Autofac;
using Formula.Core;
using Formula.Core.Helpers;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Infrastructure.Logging;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Formula.View.Core;
using log4net.Config;
using log4net.Layout;
using ReactiveUI;
using Splat;
using ZalvoMex.Composition;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.ViewModels;

namespace ZalvoMex
{
    public partial class App
    {
        private const string LogFileName = "Purple";
        private const int TimeoutSeconds = 10;

        private IFileStorageService _fileStorageService;
        private LauncherAppConfig _launcherAppConfig;
        private UnhandledExceptionHandler _unhandledExceptionHandler;

        /// <summary>
        /// Logging, the command line, the configs and storage come first, then the container; the
        /// start ends by opening the sign-in shell.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Logging first: storage and configs are read only when a log needs them.
            _logHandler = AppRegistrations.CreateLogHandler(() => _fileStorageService, () => _launcherAppConfig, () => new LogisService(), () => null, version);
            _unhandledExceptionHandler = new UnhandledExceptionHandler(_logHandler);
            AppDomain.CurrentDomain.UnhandledException += (s, args) => _unhandledExceptionHandler.Handle((Exception) args.ExceptionObject, "AppDomain");
            DispatcherUnhandledException += (s, args) =>
            {
                _unhandledExceptionHandler.Handle(args.Exception, "Dispatcher");
                args.Handled = true;
            };
            TaskScheduler.UnobservedTaskException += (s, args) => _unhandledExceptionHandler.Handle(args.Exception, "TaskScheduler");

            var options = AppCommandLine.GetOptions(e.Args);
            ConfigureLogFile(options.ServiceNetwork);
            // The web services' timeout when they are given none.
            TimeoutProvider.SetTimeoutSeconds(TimeoutSeconds);

            var appConfigurationService = new AppConfigurationService(null, new Lazy<ILogHandler>(() => _logHandler));
            var fileConfigurationService = new FileConfigurationService(_logHandler, version);
            _launcherAppConfig = fileConfigurationService.LoadLauncherAppConfig(options.ServiceNetwork, new ServiceRegion());

            var fileStorageService = new FileStorageService(_logHandler);
            fileStorageService.OpenStorage(_launcherAppConfig.AppName);
            _fileStorageService = fileStorageService;

            var builder = new ContainerBuilder()
                .RegisterServices(options, _logHandler, appConfigurationService, fileConfigurationService, _launcherAppConfig, _fileStorageService, typeof(App).Assembly)
                .RegisterViews();
            var resolver = new AutofacDependencyResolver(builder.Build());
            resolver.InitializeSplat();
            resolver.InitializeReactiveUI();
            Locator.SetLocator(resolver);
            _container = resolver;
            RxApp.DefaultExceptionHandler = new RxExceptionHandler(resolver);

            // The first window: the sign-in shell, left behind the others when started in the
            // background.
            resolver.GetService<INavigateService>().NavigateWindowAsync<SignInShellViewModel>(null, options.IsBackground)
                    .ContinueWith(t => _unhandledExceptionHandler.Handle(t.Exception, nameof(OnStartup)), TaskContinuationOptions.OnlyOnFaulted);
        }

        protected override void OnExit(ExitEventArgs e)
        {
            Dispose();
            base.OnExit(e);
        }

        /// <summary>
        /// The program's own log: Purple.logx beside the program, encrypted, where the error report
        /// looks for Purple*.log* files.
        /// </summary>
        private static void ConfigureLogFile(ServiceNetwork serviceNetwork)
        {
            var appender = new EncryptRollingFileAppender
            {
                File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogFileName + EncryptRollingFileAppender.EncryptFileExtension),
                AppendToFile = true,
                Layout = new PatternLayout("%date [%thread] %-5level %message%newline")
            };
            appender.AddServiceNetwork(serviceNetwork.ToString());
            appender.AddLogFileExtension(EncryptRollingFileAppender.EncryptFileExtension);
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);
        }

        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            (_container as IDisposable)?.Dispose();
            _fileStorageService?.Dispose();
            _logHandler?.Dispose();
            Log4NetHelper.FlushBuffers();
        }
    }
}

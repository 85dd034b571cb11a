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
using ZalvoMex.Cef.CefHandlers;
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

        private AppStart _start;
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
            _start = new AppStart(version);
            _logHandler = _start.LogHandler;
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

            var builder = _start.Load(options, typeof(App).Assembly).RegisterViews();
            var resolver = new AutofacDependencyResolver(builder.Build());
            resolver.InitializeSplat();
            resolver.InitializeReactiveUI();
            Locator.SetLocator(resolver);
            _container = resolver;
            RxApp.DefaultExceptionHandler = new RxExceptionHandler(resolver);
            // The browser engine starts with the program's own scheme, which takes the login web
            // page's result to the sign-in.
            var cefSettings = new CefSharp.Wpf.CefSettings();
            cefSettings.RegisterScheme(new CefSharp.CefCustomScheme { SchemeName = SchemeHandlerFactory.CustomScheme, SchemeHandlerFactory = resolver.GetService<SchemeHandlerFactory>() });
            CefSharp.Cef.Initialize(cefSettings);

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
            _start?.Dispose();
            Log4NetHelper.FlushBuffers();
        }
    }
}

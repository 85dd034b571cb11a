using System;
using System.IO;
using System.Linq;
using Autofac;
using Autofac.Core.Resolving.Pipeline;
using Formula.Core.Helpers;
using Formula.View.Core;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Splat;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.WebService;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// The program's start as App.OnStartup runs it (AppStart, the container exposed to Splat) on a
    /// config folder of the test's, for the service network RC. What the views (WPF) give the
    /// program is recorded: the dialogs, the tray, the web pages and the menus (whose context holds
    /// WPF styles); the navigation service and the browser manager name WPF types, so what needs
    /// them is handed none, and the app manager writes down the shells it opens. Each Start is one
    /// start of the program, on the same configs and storage.
    /// </summary>
    internal sealed class ProgramStart : IDisposable
    {
        private readonly string _appName = "ZalvoMexTests-" + Guid.NewGuid().ToString("N");
        private readonly IDependencyResolver _savedLocator = Locator.GetLocator();
        private AppStart _start;

        /// <summary>
        /// The launcher's config: the test's values, the gates (the CLI gate on the STS stand-in when
        /// given, unless the test names its own) and the agent's folder on this machine; the modules,
        /// when given, in ModuleConfig.json.
        /// </summary>
        public ProgramStart(JObject config = null, JArray modules = null, StsServer sts = null)
        {
            config = config ?? new JObject();
            config["appName"] = _appName;
            config["appId"] = "app-1";
            config["lanleDorInfo"] = config["lanleDorInfo"] ?? new JObject { ["32Bit"] = Folder, ["64Bit"] = Folder };
            var apiGate = config["apiGate"] ?? new JObject { ["host"] = "http://127.0.0.1", ["port"] = 65000 };
            var cliGate = config["cliGate"] ?? new JObject { ["host"] = "127.0.0.1", ["port"] = sts?.Port ?? 65001 };
            config["serviceNetworks"] = new JArray(new JObject { ["serviceNetwork"] = "RC", ["apiGate"] = apiGate, ["cliGate"] = cliGate });
            File.WriteAllText(Path.Combine(Folder, "LauncherAppConfig.json"), config.ToString());
            if (modules != null)
                File.WriteAllText(Path.Combine(Folder, "ModuleConfig.json"),
                    new JObject { ["serviceNetworks"] = new JArray(new JObject { ["serviceNetwork"] = "RC", ["modules"] = modules }) }.ToString());
        }

        public string Folder { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"))).FullName;

        public Given<IDialogMessageService> Dialogs { get; } = new Given<IDialogMessageService>();

        public Given<ISystemTrayService> Tray { get; } = new Given<ISystemTrayService>();

        public Given<IWebContentsController> Web { get; } = new Given<IWebContentsController>();

        public Given<INavigationViewContext> Menus { get; } = new Given<INavigationViewContext>();

        public IContainer Container { get; private set; }

        public ShellNavigation Navigation => Get<ShellNavigation>();

        public T Get<T>() => Container.Resolve<T>();

        /// <summary>
        /// One start of the program with these arguments, up to its container; the start before it
        /// ends first.
        /// </summary>
        public ProgramStart Start(Action<ContainerBuilder> register = null, params string[] args)
        {
            Stop();
            var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new[] { "--service-network", "RC" }.Concat(args).ToArray());
            _start = new AppStart("1.0.0", Folder);
            var builder = _start.Load(options, typeof(ProgramStart).Assembly);
            var none = new[] { typeof(INavigateService), typeof(ZalvoMex.Cef.ChromiumWebBrowserManager) }.Select(type => new TypedParameter(type, null)).ToArray();
            builder.ComponentRegistryBuilder.Registered += (s, e) => e.ComponentRegistration.PipelineBuilding += (s2, pipeline) =>
                pipeline.Use(PipelinePhase.ParameterSelection, (context, next) =>
                {
                    context.ChangeParameters(context.Parameters.Concat(none));
                    next(context);
                });
            builder.RegisterInstance(Dialogs.Instance).As<IDialogMessageService>();
            builder.RegisterInstance(Tray.Instance).As<ISystemTrayService>();
            builder.RegisterInstance(Web.Instance).As<IWebContentsController>();
            builder.RegisterInstance(Menus.Instance).As<INavigationViewContext>();
            builder.RegisterType<ShellNavigation>().As<AppManager>().AsSelf().SingleInstance();
            // The state-event handlers of this test assembly hand what they hear to a recorder.
            builder.RegisterInstance(new ZalvoMex.Tests.States.EventRecorder());
            register?.Invoke(builder);
            Container = builder.Build();
            Locator.SetLocator(new AutofacDependencyResolver(Container));
            return this;
        }

        /// <summary>
        /// Ends the start: its container and its storage and logs.
        /// </summary>
        public void Stop()
        {
            Locator.SetLocator(_savedLocator);
            Container?.Dispose();
            _start?.Dispose();
            Container = null;
            _start = null;
        }

        public void Dispose()
        {
            Stop();
            foreach (var path in new[] { Folder, DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Autofac;
using Formula.Core.Helpers;
using Formula.View.Core;
using Newtonsoft.Json.Linq;
using Splat;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.WebService;
using ZalvoMex.Tests.Screens2;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The start as App.OnStartup runs it (AppStart on a config folder of the test's, the
    /// container exposed to Splat), with the WPF-side services faked. Sign-in: as
    /// SignIn2/SignInProviderTests does, on the STS stand-in, where a job needs a user.
    /// </summary>
    internal sealed class ScreensStart : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "screens-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _appName = "ZalvoMexScreens-" + Guid.NewGuid().ToString("N");
        private readonly AppStart _start;
        private readonly IReadonlyDependencyResolver _savedLocator = Locator.Current;

        public ScreensStart(JObject config = null, Action<ContainerBuilder> register = null, params string[] args)
        {
            config = config ?? new JObject();
            config["appName"] = _appName;
            config["appId"] = "app-1";
            // The gates point at this machine unless the test names its own stand-in.
            var apiGate = config["apiGate"] ?? new JObject { ["host"] = "http://127.0.0.1", ["port"] = 65000 };
            var cliGate = config["cliGate"] ?? new JObject { ["host"] = "127.0.0.1", ["port"] = 65001 };
            config["lanleDorInfo"] = new JObject { ["32Bit"] = _dir, ["64Bit"] = _dir };
            config["serviceNetworks"] = new JArray(new JObject { ["serviceNetwork"] = "RC", ["apiGate"] = apiGate, ["cliGate"] = cliGate });
            File.WriteAllText(Path.Combine(_dir, "LauncherAppConfig.json"), config.ToString());
            var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new[] { "--service-network", "RC" }.Concat(args).ToArray());
            _start = new AppStart("1.0.0", _dir);
            var builder = _start.Load(options, typeof(ScreensStart).Assembly);
            // INavigateService names WPF types in its members and the browser manager makes WPF
            // browsers, so Mono can make no stand-in of them: what needs them is handed none.
            builder.HandingNone(typeof(INavigateService), typeof(ZalvoMex.Cef.ChromiumWebBrowserManager));
            // The state-event handlers of this test assembly hand what they hear to a recorder.
            builder.RegisterInstance(new ZalvoMex.Tests.States.EventRecorder());
            builder.RegisterInstance(Dialogs.Instance).As<IDialogMessageService>();
            builder.RegisterInstance(Tray.Instance).As<ISystemTrayService>();
            builder.RegisterInstance(Web.Instance).As<IWebContentsController>();
            // The menus hold WPF styles, which Mono cannot load.
            builder.RegisterInstance(Menus.Instance).As<INavigationViewContext>();
            register?.Invoke(builder);
            var resolver = new AutofacDependencyResolver(builder.Build());
            Locator.SetLocator(resolver);
            Container = resolver;
        }

        public Given<IDialogMessageService> Dialogs { get; } = new Given<IDialogMessageService>();

        public Given<ISystemTrayService> Tray { get; } = new Given<ISystemTrayService>();

        public Given<IWebContentsController> Web { get; } = new Given<IWebContentsController>();

        public Given<INavigationViewContext> Menus { get; } = new Given<INavigationViewContext>();

        public IReadonlyDependencyResolver Container { get; }

        public string Folder => _dir;

        public T Get<T>() => Container.GetService<T>();

        public void Dispose()
        {
            Locator.SetLocator(_savedLocator as IDependencyResolver ?? new ModernDependencyResolver());
            (Container as IDisposable)?.Dispose();
            _start.Dispose();
            foreach (var path in new[] { _dir, DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }
    }
}

using System;
using System.IO;
using Autofac;
using Formula.Core.Helpers;
using Newtonsoft.Json.Linq;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Tests.UpdateCenter;

using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services25
{
    /// <summary>
    /// The program's start (AppStart) on a config folder of the test's, with the WPF-side services
    /// recorded; each Run is one start of the program, on the same storage.
    /// </summary>
    internal sealed class ProgramStart : IDisposable
    {
        public readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p25-" + Guid.NewGuid().ToString("N"))).FullName;
        public readonly string AppName = "ZalvoMex25-" + Guid.NewGuid().ToString("N");
        public readonly CallRecorder<ISystemTrayService> Tray = new CallRecorder<ISystemTrayService>();

        public ProgramStart(int cliGatePort = 65000, JArray modules = null, JObject config = null)
        {
            var launcher = config ?? new JObject();
            launcher["appName"] = AppName;
            launcher["appId"] = "app-1";
            launcher["cliGate"] = new JObject { ["host"] = "127.0.0.1", ["port"] = cliGatePort };
            launcher["apiGate"] = launcher["apiGate"] ?? new JObject { ["host"] = "http://127.0.0.1:" + cliGatePort, ["port"] = cliGatePort };
            File.WriteAllText(Path.Combine(Dir, "LauncherAppConfig.json"), launcher.ToString());
            File.WriteAllText(Path.Combine(Dir, "ModuleConfig.json"),
                new JObject { ["serviceNetworks"] = new JArray(new JObject { ["serviceNetwork"] = "Live", ["modules"] = modules ?? new JArray() }) }.ToString());
        }

        public void Run(Action<IContainer> action, Action<ContainerBuilder> configure = null)
        {
            var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new string[0]);
            using (var start = new AppStart("1.0.0", Dir))
            {
                var builder = start.Load(options, typeof(ProgramStart).Assembly);
                builder.RegisterInstance(Tray.Instance).As<ISystemTrayService>();
                builder.RegisterInstance(new CallRecorder<IDialogMessageService>().Instance).As<IDialogMessageService>();
                // The navigation context holds the WPF menus, which cannot load under Mono.
                builder.RegisterInstance(new CallRecorder<INavigationViewContext>().Instance).As<INavigationViewContext>();
                // The navigation service is WPF, which cannot load under Mono: the app manager writes the shells it opens down.
                builder.RegisterType<ShellNavigation>().As<AppManager>().AsSelf().SingleInstance();
                // The test assembly's state event handlers (scanned with the program's) record what they hear.
                builder.RegisterInstance(new ZalvoMex.Tests.States.EventRecorder());
                configure?.Invoke(builder);
                using (var container = builder.Build())
                {
                    // The start points Splat at the container, as App.OnStartup does.
                    var locator = Splat.Locator.GetLocator();
                    Splat.Locator.SetLocator(new AutofacDependencyResolver(container));
                    try
                    {
                        action(container);
                    }
                    finally
                    {
                        Splat.Locator.SetLocator(locator);
                    }
                }
            }
        }

        public void Dispose()
        {
            Directory.Delete(Dir, true);
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(AppName), DirectoryHelper.GetAppDataPath(AppName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }
    }
}

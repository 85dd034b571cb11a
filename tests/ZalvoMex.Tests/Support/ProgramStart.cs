using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Autofac.Core.Resolving.Pipeline;
using Formula.Core.Helpers;
using Formula.Services.Platform.Services;
using Formula.View.Core;
using Microsoft.Win32;
using NcStsServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Splat;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.WebService;
using ZalvoMex.Tests.GameJobs;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// The program's start as App.OnStartup runs it (AppStart, the container exposed to Splat) on a
    /// config folder of the test's, for the service network RC. What the views (WPF) give the
    /// program is recorded: the dialogs, the tray, the web pages and the menus (whose context holds
    /// WPF styles); the navigation service and the browser manager name WPF types, so what needs
    /// them is handed none, the app manager writes down the shells it opens, and the views over
    /// the window show in the content host (Overlay). Each Start is one start of the program, on
    /// the same configs and storage.
    /// </summary>
    internal sealed class ProgramStart : IDisposable
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";
        private readonly string _appName = "ZalvoMexTests-" + Guid.NewGuid().ToString("N");
        private readonly IDependencyResolver _savedLocator = Locator.GetLocator();
        private readonly List<string> _games = new List<string>();
        private AppStart _start;
        private bool _signedIn;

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

        public AdornerHost Overlay { get; } = new AdornerHost();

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
            builder.RegisterInstance(Overlay).As<AdornerContentHostViewModel>().ExternallyOwned();
            // The state-event handlers of this test assembly hand what they hear to a recorder.
            builder.RegisterInstance(new ZalvoMex.Tests.States.EventRecorder());
            register?.Invoke(builder);
            Container = builder.Build();
            Locator.SetLocator(new AutofacDependencyResolver(Container));
            return this;
        }

        /// <summary>
        /// Signs the STS stand-in's user ("token-1") in at the CLI gate and runs the start after
        /// sign-in (AppManager), as the sign-in shell does; the user is forgotten when the start ends.
        /// </summary>
        public MainUser SignIn(string userId = "user-9")
        {
            Assert.True(Get<ISignInProvider>().SignInToCliGateAsync("token-1").Result.IsSuccess);
            var mainUser = new MainUser(Get<IMainUserInfoService>(), Get<INcClientFactory>().CreateNcClient(Get<ApiGate>(), Get<CliGate>()),
                JsonConvert.DeserializeObject<UserInfo>("{\"_userId\":\"" + userId + "\"}"));
            _signedIn = true;
            Assert.True(Get<AppManager>().StartAfterSignInAsync(mainUser).Wait(20000));
            return mainUser;
        }

        /// <summary>
        /// Adds the game (pod LM, with the given properties) to GameConfig.json, on the update
        /// server; installed (a version given), the game's folder holds the stand-in client at that
        /// version and its uninstall entry names it until the end.
        /// </summary>
        public string AddGame(string gameId, string updateServerAddress, int? installedVersion, JObject properties = null)
        {
            var game = new JObject { ["gameId"] = gameId, ["gamePod"] = "LM", ["gameInstallerType"] = "Download" };
            game.Merge(properties);
            var path = Path.Combine(Folder, "GameConfig.json");
            var games = File.Exists(path) ? (JArray)JObject.Parse(File.ReadAllText(path))["serviceNetworks"][0]["gamePods"][0]["games"] : new JArray();
            games.Add(game);
            File.WriteAllText(path, new JObject
            {
                ["serviceNetworks"] = new JArray(new JObject
                {
                    ["serviceNetwork"] = "RC",
                    ["updateServerAddress"] = updateServerAddress,
                    ["gamePods"] = new JArray(new JObject { ["gamePod"] = "LM", ["games"] = games })
                })
            }.ToString());
            var folder = Path.Combine(Folder, gameId);
            _games.Add(gameId);
            if (installedVersion != null)
            {
                Directory.CreateDirectory(Path.Combine(folder, "bin64"));
                File.Copy(Path.Combine(GameJobsTests.Programs.Value, "Client.exe"), Path.Combine(folder, "bin64", "Client.exe"));
                File.WriteAllText(Path.Combine(folder, gameId + ".version"), installedVersion.ToString());
                Registry.LocalMachine.CreateSubKey(UninstallPath + gameId).SetValue("InstalledPath", folder);
            }

            return folder;
        }

        /// <summary>
        /// The arguments and folder the stand-in client wrote as it ran (bin64\ran.txt), once it
        /// has; null when it did not run.
        /// </summary>
        public static string WaitForRun(string folder, int milliseconds = 20000)
        {
            var path = Path.Combine(folder, "bin64", "ran.txt");
            string text = null;
            SpinWait.SpinUntil(() =>
            {
                try
                {
                    text = File.Exists(path) ? File.ReadAllText(path) : null;
                }
                catch (IOException)
                {
                }

                return text?.Contains("@") == true;
            }, milliseconds);
            return text?.Contains("@") == true ? text : null;
        }

        /// <summary>
        /// Ends the start: its container and its storage and logs.
        /// </summary>
        public void Stop()
        {
            if (_signedIn)
                UserContext.LoadAsync(null).Wait();
            _signedIn = false;
            Locator.SetLocator(_savedLocator);
            Container?.Dispose();
            _start?.Dispose();
            Container = null;
            _start = null;
        }

        public void Dispose()
        {
            Stop();
            foreach (var gameId in _games)
                Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + gameId, false);
            foreach (var path in new[] { Folder, DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }
    }
}

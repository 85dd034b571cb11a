using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Core.Helpers;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Updaters;
using Formula.View.Core;
using Microsoft.CSharp;
using Microsoft.Win32;
using Splat;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Tests.GameJobs
{
    /// <summary>
    /// The game jobs through the program's container (AppStart), on two games of GameConfig.json:
    /// the update server stand-in, a local download server for the installer, and small programs
    /// for the installer and the game.
    /// </summary>
    public class GameJobsTests : IDisposable
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";

        internal static readonly Lazy<string> Programs = new Lazy<string>(CompilePrograms);

        private readonly NcStsServer.StsServer _sts = new NcStsServer.StsServer("token-1", "user1");
        private readonly ProgramStart _program;
        private readonly string _dir;
        private readonly string _installed = "a" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _other = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly UpdateServerStandIn _updateServer;
        private IContainer _container;

        public GameJobsTests()
        {
            _updateServer = new UpdateServerStandIn(_installed);
            _program = new ProgramStart(sts: _sts);
            _dir = _program.Folder;
            File.WriteAllText(Path.Combine(_dir, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'RC', 'updateServerAddress': '" + _updateServer.Address + "', 'gamePods': [" +
                " { 'gamePod': 'LM', 'games': [ { 'gameId': '" + _installed + "', 'gamePod': 'LM', 'gameInstallerType': 'Download' } ] }," +
                " { 'gamePod': 'TL', 'games': [ { 'gameId': '" + _other + "', 'gamePod': 'TL', 'gameInstallerType': 'Download' } ] } ] } ] }");
            // The first game is installed: its uninstall entry names its folder.
            Registry.LocalMachine.CreateSubKey(UninstallPath + _installed).SetValue("InstalledPath", Directory.CreateDirectory(Path.Combine(_dir, _installed)).FullName);
        }

        /// <summary>
        /// The program's start with these arguments, up to the container; the first call of Get
        /// builds it with none.
        /// </summary>
        private IContainer Build(params string[] args) => _container = _program.Start(b => b.RegisterType<GameSettingViewModel>(), args).Container;

        private T Get<T>() => (_container ?? Build()).Resolve<T>();

        /// <summary>
        /// The start after the user signed in on the STS stand-in (AppManager), as the sign-in shell runs it.
        /// </summary>
        private void SignIn()
        {
            if (_container == null)
                Build();
            _program.SignIn("user1");
        }

        private IGamePlayManager Manager => Get<IGamePlayManager>();

        private GameServiceStatus? StatusOf(string gameId) => Get<IProgressContextManager>().Get(gameId)?.GameServiceStatus;

        private static void Until(Func<bool> condition) => Assert.True(SpinWait.SpinUntil(condition, 20000));

        /// <summary>
        /// The file's text; null while the updater still writes it. Read once the game's job has
        /// left the pipeline: a read while the updater opens the file makes its write fail.
        /// </summary>
        private static string Read(string file)
        {
            try
            {
                return File.ReadAllText(file);
            }
            catch (IOException)
            {
                return null;
            }
        }

        [Fact]
        public async Task A_failed_install_frees_the_install_channel_for_the_next()
        {
            _updateServer.Service = "fullDownloadUrl=http://127.0.0.1:1/Setup.exe\nexeFileName=Setup.exe";
            await Get<IMyGameService>().InitializeAsync().Within();
            var folder = Path.Combine(_dir, "games", _other);

            await Manager.StartInstallAsync(_other, UpdateRequestType.Normal, new GameInstallationOptions(folder)).Within();
            Until(() => StatusOf(_other) == GameServiceStatus.Error && !Get<IGameJobPipeline>().Contains(_other));

            using (var downloads = new FileServer(Programs.Value))
            {
                _updateServer.Service = $"fullDownloadUrl={downloads.Address}/Setup.exe;{downloads.Address}/Client.exe\nexeFileName=Setup.exe";
                await Manager.StartInstallAsync(_other, UpdateRequestType.Normal, new GameInstallationOptions(folder)).Within();
                Until(() => StatusOf(_other) == GameServiceStatus.Playable);
            }
        }

        [Fact]
        public async Task A_game_whose_installer_wrote_its_own_entry_uninstalls_through_that_entrys_uninstaller()
        {
            var folder = Path.Combine(_dir, _installed);
            var msi = UninstallPath + "{0A1B-" + _installed + "}";
            Registry.LocalMachine.CreateSubKey(msi).SetValue("InstallLocation", folder);
            Registry.LocalMachine.CreateSubKey(msi).SetValue("UninstallString", "MsiExec.exe /X{0A1B-2C3D}");
            // msiexec stands in as a script on PATH that writes down its arguments.
            var bin = Directory.CreateDirectory(Path.Combine(_dir, "bin")).FullName;
            File.WriteAllText(Path.Combine(bin, "MsiExec.exe"), $"#!/bin/sh\necho \"$@\" > '{bin}/args'\n");
            System.Diagnostics.Process.Start("chmod", $"+x \"{bin}/MsiExec.exe\"").WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                SignIn();

                Assert.True(await Manager.UninstallGameAsync(_installed).Within());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Registry.LocalMachine.DeleteSubKeyTree(msi, false);
            }

            Assert.Equal("/X {0A1B-2C3D} /quiet", File.ReadAllText(Path.Combine(bin, "args")).Trim());
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void Started_with_the_uninstall_option_the_game_is_removed_after_sign_in()
        {
            Build("--uninstall", "--game-id", "LM");

            SignIn();

            Assert.False(Directory.Exists(Path.Combine(_dir, _installed)));
            Assert.False(Get<IGameChecker>().CheckInstallation(_installed));
        }

        [Fact]
        public void The_game_settings_page_uninstalls_the_game()
        {
            SignIn();
            var page = Get<GameSettingViewModel>();
            page.Initialize(_installed);

            page.UninstallCommand.Execute(null);

            // The uninstall entry goes last.
            Until(() => Registry.LocalMachine.OpenSubKey(UninstallPath + _installed) == null);
            Assert.False(Directory.Exists(Path.Combine(_dir, _installed)));
            Assert.False(Get<IGameChecker>().CheckInstallation(_installed));
        }

        [Fact]
        public async Task A_damaged_file_is_fetched_again_by_a_forced_update_and_by_a_file_check()
        {
            _updateServer.Files["a.txt"] = "hello";
            var file = Path.Combine(_dir, _installed, "a.txt");
            await Get<IMyGameService>().InitializeAsync().Within();
            // The installed game is at the latest version, its file damaged.
            File.WriteAllText(Path.Combine(_dir, _installed, _installed + ".version"), "1");
            File.WriteAllText(file, "broken");

            // The update centre's retry: a forced update fetches every file, though the version is the latest.
            await Get<IUpdateCenterTaskHandler>().ForceUpdateAsync(_installed).Within();
            Until(() => StatusOf(_installed) == GameServiceStatus.Playable && !Get<IGameJobPipeline>().Contains(_installed) && Read(file) == "hello");

            File.WriteAllText(file, "broken");
            await Get<IUpdateCenterTaskHandler>().ForceCheckFilesAsync(_installed).Within();
            Until(() => StatusOf(_installed) == GameServiceStatus.Playable && !Get<IGameJobPipeline>().Contains(_installed) && Read(file) == "hello");
        }

        [Fact]
        public async Task Update_requests_wait_for_the_start_and_a_check_updates_the_game_that_needs_it()
        {
            _updateServer.Files["a.txt"] = "hello";
            var folder = Path.Combine(_dir, _installed);
            await Get<IMyGameService>().InitializeAsync().Within();
            var requests = Get<IGameRequestService>();
            void Start(string file)
            {
                requests.Start();
                Until(() => File.Exists(Path.Combine(folder, file)) && StatusOf(_installed) == GameServiceStatus.Playable && !Get<IGameJobPipeline>().Contains(_installed));
            }

            requests.Request(new GameIdCheckRequest(_installed));
            Start("a.txt");

            // Stopped, the service holds an auto update back until it starts again (the update a
            // request starts reads pending before Request returns, were it not held).
            requests.Stop();
            _updateServer.Version = 2;
            _updateServer.Files["b.txt"] = "world";
            requests.Request(new GameAutoUpdateRequest(_installed));
            Assert.Equal(GameServiceStatus.Playable, StatusOf(_installed));
            Start("b.txt");
        }

        /// <summary>
        /// Compiles the stand-in programs: an installer that copies the client beside it into the
        /// folder its /D= argument names, and a game client that writes its arguments and folder.
        /// </summary>
        internal static string CompilePrograms()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jobs-programs-" + Guid.NewGuid().ToString("N"))).FullName;
            void Compile(string name, string main)
            {
                var result = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters(new[] { "System.Core.dll" }) { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, name) },
                    "using System; using System.IO; using System.Linq; class P { static void Main(string[] a) { " + main + " } }");
                Assert.Empty(result.Errors);
            }

            Compile("Client.exe", "File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, \"ran.txt\"), string.Join(\" \", a) + \"@\" + Environment.CurrentDirectory);");
            Compile("Setup.exe", "var target = a.First(x => x.StartsWith(\"/D=\")).Substring(3); Directory.CreateDirectory(Path.Combine(target, \"bin64\"));" +
                " File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, \"Client.exe\"), Path.Combine(target, \"bin64\", \"Client.exe\"));");
            return dir;
        }

        public void Dispose()
        {
            _updateServer.Dispose();
            _sts.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + _installed, false);
            Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + _other, false);
            _program.Dispose();
        }

        /// <summary>
        /// A download server on 127.0.0.1 serving the files of a folder as they are.
        /// </summary>
        internal sealed class FileServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public FileServer(string folder)
            {
                Address = $"http://127.0.0.1:{LocalHttpServer.FreePort()}";
                _listener.Prefixes.Add(Address + "/");
                _listener.Start();
                Task.Run(async () =>
                {
                    while (_listener.IsListening)
                    {
                        var context = await _listener.GetContextAsync().ConfigureAwait(false);
                        var bytes = File.ReadAllBytes(Path.Combine(folder, context.Request.Url.AbsolutePath.TrimStart('/')));
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        context.Response.Close();
                    }
                });
            }

            public string Address { get; }

            public void Dispose() => _listener.Close();
        }
    }
}

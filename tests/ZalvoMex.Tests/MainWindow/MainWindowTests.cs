using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Menu;
using Microsoft.Win32;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.GameJobs;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.ViewModels;
using ZalvoMex.ViewModels.Settings;

namespace ZalvoMex.Tests.MainWindow
{
    /// <summary>
    /// The main window after a sign-in (--auto-login on the STS stand-in), from the start's
    /// container, with the shipped MenuConfig.json and two games in GameConfig.json (the first
    /// installed). The menu items, the navigation context and view model, my page and the views hold
    /// WPF types Mono cannot load: what rests on them is followed in the code (README).
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private const string UninstallPath = @"Software\Microsoft\Windows\CurrentVersion\Uninstall\";

        private readonly string _installed = "a" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly string _other = "b" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private readonly StsServer _sts = new StsServer("token-1", "user-9");
        private readonly LocalHttpServer _apiGate = new LocalHttpServer(r => r.PathAndQuery == "/purple/v1.0/auth/session"
            ? (200, "{\"user_id\":\"user-9\",\"session\":\"s-1\",\"user_name\":\"tester\"}")
            : (404, "{}"));
        private readonly UpdateServerStandIn _updateServer;
        private readonly ProgramStart _program;
        private readonly string _dir;

        public MainWindowTests()
        {
            _updateServer = new UpdateServerStandIn(_installed);
            _program = new ProgramStart(new JObject
            {
                ["homeDomainUri"] = "http://127.0.0.1:6602/",
                ["apiGate"] = new JObject { ["host"] = _apiGate.BaseUri, ["port"] = _apiGate.Port }
            }, sts: _sts);
            _dir = _program.Folder;
            File.WriteAllText(Path.Combine(_dir, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'RC', 'updateServerAddress': '" + _updateServer.Address + "', 'gamePods': [" +
                " { 'gamePod': 'LM', 'games': [ { 'gameId': '" + _installed + "', 'gamePod': 'LM', 'appGroupCodes': { '0': 'L2M' }, 'gameInstallerType': 'Download' } ] }," +
                " { 'gamePod': 'TL', 'games': [ { 'gameId': '" + _other + "', 'gamePod': 'TL', 'gameInstallerType': 'Download' } ] } ] } ] }");
            // The menus the program ships.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MenuConfig.json"), Path.Combine(_dir, "MenuConfig.json"));
            Registry.LocalMachine.CreateSubKey(UninstallPath + _installed).SetValue("InstalledPath", Directory.CreateDirectory(Path.Combine(_dir, _installed)).FullName);
        }

        public void Dispose()
        {
            _program.Dispose();
            _sts.Dispose();
            _apiGate.Dispose();
            _updateServer.Dispose();
            Registry.LocalMachine.DeleteSubKeyTree(UninstallPath + _installed, false);
        }

        private T Get<T>() => _program.Get<T>();

        private MenuProvider Menus => (MenuProvider)Get<IMenuProvider>();

        /// <summary>
        /// The start with --auto-login, up to the main shell.
        /// </summary>
        private async Task<ShellNavigation> SignedInAsync(params string[] args)
        {
            // As ViewRegistrations (WPF) registers them.
            _program.Start(builder =>
            {
                foreach (var type in new[] { typeof(SignInShellViewModel), typeof(SettingNavigationViewModel), typeof(AlarmSettingViewModel), typeof(BetaSettingViewModel),
                             typeof(ControllerSettingViewModel), typeof(GameControlViewModel), typeof(GameProgressViewModel), typeof(MultiPlayViewModel), typeof(GameSettingViewModel),
                             typeof(GameInstallationOptionsViewModel), typeof(PurchasedGameViewModel) })
                    builder.RegisterType(type);
                builder.RegisterType<GeneralSettingViewModel>().WithParameter(TypedParameter.From<MvvmDialogs.IDialogService>(null));
            }, new[] { "--auto-login", "token-1" }.Concat(args).ToArray());
            Get<SignInShellViewModel>().Activator.Activate();
            await _program.Navigation.WaitForAsync(nameof(MainShellViewModel));
            return _program.Navigation;
        }

        private IGameConfig[] Games => Get<IMyGameService>().GetOrderedAllGame().SelectMany(Get<IMyGameService>().GetInServiceOrInstalledGameConfigs).ToArray();

        [Fact]
        public async Task After_sign_in_the_main_shell_opens_on_the_menus_of_the_client_pages_and_of_both_games()
        {
            var navigation = await SignedInAsync("--app-group-code", "L2M");

            Assert.Equal(nameof(MainNavigationViewModel), navigation.Routes[nameof(MainShellViewModel)]);
            // Started for a game's app group code, the navigation opens on that game's menu (when installed).
            Assert.Equal(_installed, Get<IMyGameService>().GetGameConfigByCommandAppGroupCode().GameId);
            var menus = Menus.GetMenuInfos(Get<MenuConfig>(), Games).ToList();
            // (The view models by name: my page's holds a WPF image, which Mono cannot load.)
            Assert.Equal(new[]
            {
                ("Game", nameof(AllGameViewModel)), ("InstalledGame", nameof(InstalledGameViewModel)), ("PurchasedGame", nameof(PurchasedGameViewModel)),
                ("UpdateCenter", nameof(UpdateCenterViewModel)),
                ("MyPage", nameof(MyPageViewModel)), ("PurpleOn", nameof(PurpleOnViewModel)), ("Setting", nameof(SettingNavigationViewModel)),
                ("SettingGeneral", nameof(GeneralSettingViewModel)), ("SettingAlerts", nameof(AlarmSettingViewModel)), ("Beta", nameof(BetaSettingViewModel)),
                ("SettingController", nameof(ControllerSettingViewModel)), ("GameOrder", nameof(GameOrderSettingViewModel)),
                (_installed, nameof(GameHomeViewModel)), (_other, nameof(GameHomeViewModel))
            }, menus.Select(x => (x.Id, Menus.GetComponentType(x).Name)).ToArray());
            // One game menu for each game, in the game group, for the game's pod.
            Assert.Equal(new[] { GamePods.LM, GamePods.TL }, menus.Where(x => x.Group == MenuGroup.Game).Select(x => ((GameMenuInfo)x.Details).GamePod).ToArray());
            // The purchased games page lists the user's games.
            var purchased = Get<PurchasedGameViewModel>();
            purchased.Activator.Activate();
            Assert.Equal(new[] { "LM", "TL" }, purchased.CardItems.Select(x => x.Id).ToArray());
        }

        [Fact]
        public async Task A_web_menu_is_made_only_where_the_launcher_config_names_its_address()
        {
            await SignedInAsync();
            var config = new MenuConfig
            {
                Menus = new[]
                {
                    new MenuSummaryInfo { Id = "Store", Kind = DetailKind.Store, Group = MenuGroup.Main, IsEnable = true },
                    new MenuSummaryInfo { Id = "Community", Kind = DetailKind.General, Group = MenuGroup.Main, IsEnable = true },
                    new MenuSummaryInfo { Id = "UpdateCenter", Kind = DetailKind.UpdateCenter, Group = MenuGroup.MyService }
                }
            };

            // The store is on the config's home domain; the config names no community address, and
            // a menu the config turns off is left out.
            Assert.Equal(new[] { "Store" }, Menus.GetMenuInfos(config, new IGameConfig[0]).Select(x => x.Id).ToArray());
        }

        [Fact]
        public async Task The_settings_page_opens_each_of_its_pages_and_a_menu_with_no_page_leaves_it_as_it_was()
        {
            await SignedInAsync();
            var page = Get<SettingNavigationViewModel>();
            var settings = Menus.GetMenuInfos(Get<MenuConfig>(), Games).Where(x => x.Group == MenuGroup.Setting).ToDictionary(x => x.Id, Menus.CreateMenuItem);

            // The game order page lists the game menus, which Mono cannot load.
            foreach (var (id, type) in new[] { ("SettingGeneral", typeof(GeneralSettingViewModel)), ("SettingAlerts", typeof(AlarmSettingViewModel)),
                         ("Beta", typeof(BetaSettingViewModel)), ("SettingController", typeof(ControllerSettingViewModel)) })
            {
                page.NavigateCommand.Execute(settings[id]);
                Assert.Equal(id, page.CurrentMenu.Id);
                Assert.IsType(type, page.CurrentTab);
            }

            var tab = page.CurrentTab;
            page.NavigateCommand.Execute(Menus.CreateMenuItem(new MenuSummaryInfo { Id = "Unknown", Group = MenuGroup.Setting, IsEnable = true }));
            Assert.Same(tab, page.CurrentTab);
            Assert.Equal("SettingController", page.CurrentMenu.Id);
        }

        [Fact]
        public async Task A_game_menus_screen_installs_its_game_through_the_options_over_the_window_and_then_runs_it()
        {
            using (var downloads = new GameJobsTests.FileServer(GameJobsTests.Programs.Value))
            {
                _updateServer.Service = $"fullDownloadUrl={downloads.Address}/Setup.exe;{downloads.Address}/Client.exe\nexeFileName=Setup.exe";
                await SignedInAsync();
                var screen = Get<GameControlViewModel>();
                screen.GameId = _other;
                Assert.False(screen.GameProgress.IsInstalled);
                // The screen shows the install at work, then the game playable.
                var atWork = new System.Collections.Concurrent.ConcurrentQueue<GameServiceStatus>();
                screen.GameProgress.PropertyChanged += (s, e) =>
                {
                    if (screen.GameProgress.IsUpdating) atWork.Enqueue(screen.GameProgress.GameServiceStatus);
                };

                screen.GameProgress.StartHandler.Execute(null);

                var options = _program.Overlay.Content<GameInstallationOptionsViewModel>();
                Assert.Equal(_other, options.GameId);
                var folder = options.InstallPath = Path.Combine(_dir, "games", _other);
                options.ConfirmCommand.Execute(null);
                Assert.True(SpinWait.SpinUntil(() => screen.GameProgress.GameServiceStatus == GameServiceStatus.Playable && !screen.GameProgress.IsUpdating, 20000));
                Assert.Contains(GameServiceStatus.Installing, atWork);
                Assert.Contains(GamePods.TL, Get<IMyGameService>().AllInstalledGamePods);
                Assert.True(screen.GameProgress.IsInstalled);

                screen.GameProgress.StartHandler.Execute(null);
                Assert.Equal($"/LocalPath:{folder} /UserId:user-9@{Path.Combine(folder, "bin64")}", ProgramStart.WaitForRun(folder));
            }
        }
    }
}

using System;
using System.IO;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.ViewCore;
using Game = Formula.Data.Models.Game;

namespace ZalvoMex.Tests.SignIn2
{
    /// <summary>
    /// The launcher's self-update service as the program's container builds it, for the game its
    /// config names, against the update-server stand-in on 127.0.0.1.
    /// </summary>
    public class SelfUpdateServiceTests : IDisposable
    {
        private const string GameId = "PURPLE";
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn(GameId) { Version = 2, Service = "globalVersion=2" };
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "selfsvc-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly IContainer _container;

        public SelfUpdateServiceTests()
        {
            var log = new RecordingLogHandler();
            var builder = new ContainerBuilder().RegisterServices(AppCommandLine.GetOptions(new string[0]), log,
                new AppConfigurationService(null, new Lazy<ILogHandler>(() => log), _dir), new FileConfigurationService(log, "1.0.0", configDirectory: _dir),
                JsonConvert.DeserializeObject<LauncherAppConfig>("{\"gameId\":\"" + GameId + "\"}"), new FileStorageService(log), typeof(SelfUpdateServiceTests).Assembly);
            builder.RegisterInstance(new EventRecorder());
            // The play monitor over the program's game user classes: its registered chain needs the WPF navigation service.
            var users = new GameUserProvider(null, log);
            builder.RegisterInstance(new GamePlayMonitor(new Lazy<IGameUserContext>(() => new GameUserContext(log, null, users)), log, null, null, null)).As<IGamePlayMonitor>();
            _container = builder.Build();
            _container.Resolve<IManager<Game>>().Add(GameId, new Game { GameId = GameId, UpdateServerAddress = _server.Address, InstallPath = Path.Combine(_dir, "purple"), GetLanguagePak = () => string.Empty });
        }

        public void Dispose()
        {
            _container.Dispose();
            _server.Dispose();
            Directory.Delete(_dir, true);
        }

        [Fact]
        public async Task Start_updates_the_configured_launcher_game_and_shows_the_status()
        {
            _server.Files["Purple.exe"] = "new launcher";
            var service = _container.Resolve<ISelfUpdateService>();
            Assert.True(await service.NeedsUpdateAsync());

            var updateService = await service.StartAsync();

            Assert.Equal(SelfUpdateType.Minor, updateService.SelfUpdateType);
            Assert.Equal(SelfUpdateStatus.Finished, _container.Resolve<SelfUpdateContext>().MinorSelfUpdateStatus);
            Assert.Equal("new launcher", File.ReadAllText(Path.Combine(_dir, "purple", "Purple.exe")));
            Assert.False(await service.NeedsUpdateAsync());
        }
    }
}

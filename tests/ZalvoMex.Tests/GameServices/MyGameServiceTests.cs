using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Core;
using Formula.Data.Game;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.ViewCore;
using Game = Formula.Data.Models.Game;

namespace ZalvoMex.Tests.GameServices
{
    public class MyGameServiceTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mygame-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            Directory.Delete(_dir, true);
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\tl1", false);
        }

        /// <summary>
        /// The configs the start reads (GameConfig.json), with the installed games the game checker finds.
        /// </summary>
        [Fact]
        public async Task Game_lists_come_from_the_game_configs_and_the_installed_games()
        {
            File.WriteAllText(Path.Combine(_dir, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'Live', 'gamePods': [" +
                " { 'gamePod': 'LM', 'games': [ { 'gameId': 'lm1', 'gamePod': 'LM', 'releaseDate': 1 }, { 'gameId': 'lm2', 'gamePod': 'LM', 'releaseDate': 2 } ] }," +
                " { 'gamePod': 'TL', 'games': [ { 'gameId': 'tl1', 'gamePod': 'TL', 'isVisible': false } ] }," +
                " { 'gamePod': 'B2', 'games': [ { 'gameId': 'b21', 'gamePod': 'B2', 'isVisible': false } ] } ] } ] }");
            var log = new RecordingLogHandler();
            var games = new Manager<Game>();
            games.Add("lm1", new Game { GameId = "lm1", InstallPath = _dir });
            games.Add("tl1", new Game { GameId = "tl1", InstallPath = _dir });
            var checker = new GameChecker(null, log, new PurpleDataManager(games), null, new GameUninstallRegistryService(), null);
            IMyGameService service = new MyGameService(null, null, checker, log, null, new FileConfigurationService(log, "1.0", configDirectory: _dir),
                new ExecutingOptions { ServiceNetwork = ServiceNetwork.Live }, games, new GameInfoService(null));

            // An ended game counts while it is installed; the installed config is the latest one.
            Assert.Equal(new[] { GamePods.LM, GamePods.TL }, service.GetOrderedAllGame().ToArray());
            Assert.Equal("tl1", service.GetInServiceOrInstalledGameConfigs(GamePods.TL).Single().GameId);
            Assert.Empty(service.GetInServiceOrInstalledGameConfigs(GamePods.B2));
            Assert.Equal("lm1", (await service.GetLatestGameConfigAsync(GamePods.LM)).GameId);
            games.RemoveAll();
            Assert.Equal("lm2", (await service.GetLatestGameConfigAsync(GamePods.LM)).GameId);

            var changed = 0;
            service.MyGamesChanged += (s, e) => changed++;
            Assert.Null(service.AllInstalledGamePods);
            // Initializing reads each game's folder from its uninstall entry.
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\tl1").SetValue("InstalledPath", _dir);
            await service.InitializeAsync();
            Assert.Equal(1, changed);
            Assert.Equal(new[] { GamePods.TL }, service.AllInstalledGamePods.ToArray());
            Assert.Empty(service.InServiceInstalledGamePods);
            Assert.Equal(new[] { GamePods.TL }, service.EndOfServiceInstalledGamePods.ToArray());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Formula.Data.Game;
using Formula.Data.Models;
using Xunit;
using ZalvoMex.Events;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.ViewCore;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services2
{
    public class GameCheckerTests
    {
        private sealed class Data : IPurpleDataManager
        {
            public readonly Dictionary<string, Formula.Data.Models.Game> Games = new Dictionary<string, Formula.Data.Models.Game>();
            public Formula.Data.Models.Game GetGame(string gameId) => Games.TryGetValue(gameId, out var game) ? game : null;
            public Launcher GetLauncher(string gameId) => throw new NotImplementedException();
            public void Clear() => throw new NotImplementedException();
        }

        private sealed class Uninstalls : IGameUninstallRegistryService
        {
            public readonly HashSet<string> Uninstalling = new HashSet<string>();
            public bool IsGameUninstalling(string gameId) => Uninstalling.Contains(gameId);
            public UninstallRegistryInfo GetUninstallRegistryInfo(string gameInstalledPath, GameUninstallConfig gameUninstallConfig) => throw new NotImplementedException();
            public UninstallRegistryInfo GetUnsupportedUninstallRegistryInfo(string gameInstalledPath) => throw new NotImplementedException();
            public void BackupGameUninstallInfos(GameUninstallInfo gameUninstallInfo) => throw new NotImplementedException();
            public GameUninstallInfo GetBackupGameUninstallInfo(string gameId) => throw new NotImplementedException();
            public string GetPath(string data) => throw new NotImplementedException();
            public void CreateUninstallRegistry(string gameId) => throw new NotImplementedException();
        }

        [Fact]
        public void A_game_is_installed_while_its_folder_exists_and_no_uninstall_runs()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                var data = new Data();
                data.Games["L2M"] = new Formula.Data.Models.Game { GameId = "L2M", InstallPath = folder };
                data.Games["LM"] = new Formula.Data.Models.Game { GameId = "LM", InstallPath = Path.Combine(folder, "missing") };
                var uninstalls = new Uninstalls();
                var checker = new GameChecker(new FakeGameMonitor(), new RecordingLogHandler(), data, new FakeAgent(), uninstalls, null);

                Assert.True(checker.CheckInstallation(GamePods.L2M));
                Assert.False(checker.CheckInstallation("LM"));
                Assert.False(checker.CheckInstallation("UNKNOWN"));

                uninstalls.Uninstalling.Add("L2M");
                Assert.False(checker.CheckInstallation("L2M"));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public async Task A_game_the_monitor_does_not_watch_is_playing_when_the_agent_runs_it()
        {
            var monitor = new FakeGameMonitor();
            var agent = new FakeAgent();
            var checker = new GameChecker(monitor, new RecordingLogHandler(), new Data(), agent, new Uninstalls(), null);

            Assert.False(await checker.CheckAnyPlayingAsync());
            Assert.Equal(GamePlayingStatus.None, await checker.GetPlayingStatusAsync("LM"));

            agent.Running.Add("LM");
            Assert.True(await checker.CheckPlayingAsync("LM"));
            Assert.True(await checker.CheckAnyPlayingAsync());
            Assert.Equal(GamePlayingStatus.None, checker.GetGamePlayingStatus("LM"));

            monitor.Statuses["L2M"] = GamePlayingStatus.Exiting;
            Assert.Equal(GamePlayingStatus.Exiting, await checker.GetPlayingStatusAsync("L2M"));
        }
    }
}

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

        private sealed class Monitor : IGamePlayMonitor
        {
            public readonly Dictionary<string, GamePlayingStatus> Statuses = new Dictionary<string, GamePlayingStatus>();
            public GamePlayingStatus GetPlayingStatus(string gameId) => Statuses.TryGetValue(gameId, out var s) ? s : GamePlayingStatus.None;
            public bool IsAnyPlayingGame => Statuses.Count > 0;
            public ReadOnlyObservableCollection<PlayingGameUser> PlayingUsers => throw new NotImplementedException();
            public event EventHandler<GameUserEventArgs> GameUserMonitoringStopped { add { } remove { } }
            public Task StartAsync(double gracePeriodSecond, double intervalSecond) => throw new NotImplementedException();
            public Task StopAsync() => throw new NotImplementedException();
            public void Dispose() { }
        }

        /// <summary>An agent that is connected and runs the games named.</summary>
        private sealed class Agent : ILanleDorAgentService
        {
            public readonly HashSet<string> Running = new HashSet<string>();
            public bool IsConnected => true;
            public Task<bool> CheckRunGameAsync(string gameId, string userGuid = null) => Task.FromResult(Running.Contains(gameId));
            public Task<bool> CheckRunGameAnyAsync() => Task.FromResult(Running.Count > 0);
            public bool UseInGameOverlay => throw new NotImplementedException();
            public event EventHandler<bool> UseInGameOverlayChanged { add { } remove { } }
            public event EventHandler<EventArgs> Disconnected { add { } remove { } }
            public Task<bool> AddAccountAsync(string userGuid, string gameId) => throw new NotImplementedException();
            public Task<bool> RemoveAccountAsync(string userGuid, string gameId) => throw new NotImplementedException();
            public Task<bool> SaveShortcutBossKeyAsync(string key) => throw new NotImplementedException();
            public Task<bool> SendNotificationAsync(string gameCode, string message, bool useTts, string userGuid = null) => throw new NotImplementedException();
            public Task<bool> SendPurpleBoxMessageAsync(string purpleBoxCode, PurpleBoxCommonMessage message) => throw new NotImplementedException();
            public Task StartAgentAsync(MainUser mainUser, IDictionary<string, List<string>> gameUserIds) => throw new NotImplementedException();
            public Task StopAgentAsync() => throw new NotImplementedException();
            public Task ExitAgentAsync() => throw new NotImplementedException();
            public Task<bool> CloseOneGameAsync(string gameId, string userId) => throw new NotImplementedException();
            public void Cleanup() => throw new NotImplementedException();
            public Task<bool> CheckUpdatingAsync(UpdateRequestParameter parameter) => throw new NotImplementedException();
            public Task<ActionResult> StartUpdateAsync(UpdateStartRequestParameter parameter) => throw new NotImplementedException();
            public Task<ActionResult> StopUpdateAsync(UpdateRequestParameter parameter) => throw new NotImplementedException();
            public Task<ActionResult> RunPurpleBoxAsync(PurpleBoxParameter parameter) => throw new NotImplementedException();
            public Task<bool> ClosePurpleBoxAsync() => throw new NotImplementedException();
            public Task<bool> CheckRunPurpleBoxAsync(string purpleBoxCode) => throw new NotImplementedException();
            public Task<bool> SendPurpleLanguageAsync(string language = null) => throw new NotImplementedException();
            public Task<bool> SetControllerStateAsync(bool isEnableInputMapping) => throw new NotImplementedException();
            public Task<bool> SetUseInGameOverlayAsync(bool useInGameOverlay) => throw new NotImplementedException();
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
                var checker = new GameChecker(new Monitor(), new RecordingLogHandler(), data, new Agent(), uninstalls, null);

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
            var monitor = new Monitor();
            var agent = new Agent();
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

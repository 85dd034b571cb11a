using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Services2
{
    public class GameRequestServiceTests
    {
        /// <summary>L2M's selected game is L2M_LIVE; only L2M_LIVE needs an update.</summary>
        private sealed class Games : IGameContext
        {
            public string GetSelectedGameIdByGamePod(GamePods gamePod) => gamePod == GamePods.L2M ? "L2M_LIVE" : null;
            public bool HasGame(string gameId) => gameId == "L2M_LIVE" || gameId == "LM_LIVE";
            public GamePods SelectedGamePod => throw new NotImplementedException();
            public string SelectedGameId => throw new NotImplementedException();
            public event EventHandler<string> SelectedGameIdChanged { add { } remove { } }
            public void Clear() => throw new NotImplementedException();
            public bool HasGamePod(GamePods gamePod) => throw new NotImplementedException();
            public IEnumerable<IGameConfig> GetGameAll() => throw new NotImplementedException();
            public bool TrySetSelectedGame(string gameId) => throw new NotImplementedException();
            public Task InitializeDefaultGameIdsAsync() => throw new NotImplementedException();
        }

        private sealed class Player : IGamePlayManager
        {
            public readonly BlockingCollection<string> Updates = new BlockingCollection<string>();
            public Task<bool> NeedsUpdateAsync(string gameId) => Task.FromResult(gameId == "L2M_LIVE");
            public Task<bool> StartUpdateAsync(string userId, string gameId, UpdateRequestType updateRequestType, bool ignoreWorkingStatus = false, bool autoRun = false, bool reinstall = false)
            {
                Updates.Add(gameId + ":" + updateRequestType);
                return Task.FromResult(true);
            }
            public Task StartCheckFilesAsync(string userId, string gameId, UpdateRequestType updateRequestType) => throw new NotImplementedException();
            public Task StartInstallAsync(string gameId, UpdateRequestType updateRequestType, GameInstallationOptions gameInstallationOptions = null) => throw new NotImplementedException();
            public Task StartReinstallAsync(string gameId) => throw new NotImplementedException();
            public Task StartUninstallAsync(string gameId) => throw new NotImplementedException();
            public Task CancelAsync(string gameId) => throw new NotImplementedException();
            public Task RunGameAsync(string userId, string gameId, bool isRemote = false, bool ignoreRunningProcess = false) => throw new NotImplementedException();
            public Task CancelAllAsync() => throw new NotImplementedException();
            public Task CancelAllPendingAsync() => throw new NotImplementedException();
            public Task UpdateGameServiceStatusAsync(string gameId, GameUser gameUser = null) => throw new NotImplementedException();
            public Task UpdateGameServiceStatusWithIgnoreWorkingAsync(string gameId, GameUser gameUser = null) => throw new NotImplementedException();
            public Task UpdateGameServiceStatusWithIgnorePlayingAsync(string gameId, GameUser gameUser = null) => throw new NotImplementedException();
            public Task UpdateGameUpdatableStatusAsync(string gameId) => throw new NotImplementedException();
            public Task<GameServiceStatus> GetOrUpdateGameCheckableStatusAsync(string gameId) => throw new NotImplementedException();
            public Task StartAsync() => throw new NotImplementedException();
            public Task StopAsync() => throw new NotImplementedException();
            public Task<bool> UninstallGameAsync(string gameId, bool reinstall = false) => throw new NotImplementedException();
            public Task OccurUpdateErrorAsync(string gameId) => throw new NotImplementedException();
            public Task PauseUpdateAsync(string gameId) => throw new NotImplementedException();
            public Task ResumeUpdateAsync(string gameId) => throw new NotImplementedException();
        }

        private static string Next(Player player) =>
            player.Updates.TryTake(out var update, TimeSpan.FromSeconds(5)) ? update : "none";

        [Fact]
        public async Task Requests_wait_until_start_and_only_games_that_need_it_are_updated()
        {
            var player = new Player();
            using (var service = new GameRequestService(new GameAutoService(new Lazy<IGamePlayManager>(() => player), new RecordingLogHandler()), player, new Games(), null, new RecordingLogHandler(), null, null, null))
            {
                service.Request(new GamePodsCheckRequest(GamePods.L2M, null));
                service.Request(new GameIdCheckRequest("LM_LIVE"));
                service.Request(new GameAutoUpdateRequest("LM_LIVE"));
                await Task.Delay(50);
                Assert.Empty(player.Updates);

                service.Start();
                Assert.Equal("L2M_LIVE:Normal", Next(player));
                Assert.Equal("LM_LIVE:AutoUpdate", Next(player));

                service.Stop();
                service.Request(new GameAutoUpdateRequest("L2M_LIVE"));
                await Task.Delay(50);
                Assert.Empty(player.Updates);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Formula.Data.GameServices;
using Splat;
using Xunit;
using ZalvoMex.Events;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.GameService;
using ZalvoMex.Services.Presenters;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.ViewCore;
using Game = Formula.Data.Models.Game;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.GameServices
{
    /// <summary>Presenters that write down what they hear.</summary>
    internal sealed class Presenters : IPresenterServiceProvider
    {
        public readonly List<string> Heard = new List<string>();
        public void OnProgressChanged(GameJobProgress gameJobProgress, PresenterType? presenterType = null) => Heard.Add("progress:" + gameJobProgress.TotalProgress);
        public void OnProgressStateChanged(GameJobState gameJobState, PresenterType? presenterType = null) => Heard.Add("state:" + gameJobState.GameServiceStatus);
        public void OnProgressCompleted(GameJobResult gameJobResult, PresenterType? presenterType = null) => Heard.Add("completed:" + gameJobResult.GameServiceStatus);
        public void OnUpdateStateChanged(GameJobState gameJobState) => Heard.Add("update:" + gameJobState.GameServiceStatus);
        public void OnRunGameStateChanged(GameJobResult gameJobResult) => Heard.Add("run:" + gameJobResult.GameServiceStatus);
    }

    /// <summary>No real-time dimming: a game user's status is its own.</summary>
    internal sealed class NoDimming : IRealTimeGamePlayContext, IDisposable
    {
        public NoDimming() => Locator.CurrentMutable.RegisterConstant<IRealTimeGamePlayContext>(this);
        public uint? IsNiceChartDimmedUser(string gameId, IPurpleUser user) => null;
        public void Dispose() => Locator.CurrentMutable.UnregisterAll<IRealTimeGamePlayContext>();
    }

    public class GameStatusManagerTests
    {
        [Fact]
        public async Task Updates_wait_for_work_and_play_to_end_and_results_reach_the_game_and_its_users()
        {
            using (new NoDimming())
            {
                var log = new RecordingLogHandler();
                var monitor = new FakeGameMonitor();
                var checker = new GameChecker(monitor, log, new PurpleDataManager(new Manager<Game>()), null, new GameUninstallRegistryService(), null);
                var contexts = new ProgressContextManager(gameId => new UpdateStatusContext { GameId = gameId });
                var provider = new GameUserProvider(null, log);
                var users = new GameUserContext(log, null, provider);
                var presenters = new Presenters();
                var manager = new GameStatusManager(null, new GameUserStateHandler(users), contexts, null, presenters, users, checker, log);

                Assert.True(manager.CanUpdateGame("g1"));
                contexts.Get("g1").GameServiceStatus = GameServiceStatus.Updating;
                Assert.False(manager.CanUpdateGame("g1"));
                Assert.True(manager.CanUpdateGame("g1", ignoreWorkingStatus: true));
                monitor.Statuses["g1"] = GamePlayingStatus.Playing;
                Assert.False(manager.CanUpdateGame("g1", ignoreWorkingStatus: true));

                var user1 = new GameUser(null, "g1");
                var other = new GameUser(null, "g2");
                await provider.PopulateAsync(new[] { user1, other });
                contexts.Get("g1").PlayStatus = PlayStatus.Benchmark;
                var info = await manager.SetUpdateCompletedStateAsync(new GameJobResult(new GameStateResult("g1", GameServiceStatus.Playable), 0, "u", UpdateMode.Update, UpdateRequestType.Normal));
                Assert.Equal(GameServiceStatus.Playable, info.GameStatus);
                Assert.Equal(PlayStatus.Benchmark, info.PlayStatus);
                Assert.Equal(GameServiceStatus.Playable, contexts.Get("g1").GameServiceStatus);
                Assert.Equal(GameServiceStatus.Playable, user1.ServiceStatus);
                Assert.Equal(default(GameServiceStatus), other.ServiceStatus);

                await manager.SetChangedStateAsync(new GameJobState(GameServiceStatus.Updating, "u", UpdateMode.Update, UpdateRequestType.Normal));
                await manager.SetErrorStateAsync(new GameJobResult(new GameStateResult("g1", GameServiceStatus.Updatable), 0, "u", UpdateMode.Update, UpdateRequestType.Normal));
                Assert.Equal(GameServiceStatus.Updatable, user1.ServiceStatus);
                Assert.Equal(new[] { "completed:Playable", "state:Updating", "completed:Updatable" }, presenters.Heard);
            }
        }
    }
}

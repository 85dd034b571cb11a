using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.GameServices;
using Formula.States.Extensions.Autofac;
using Formula.States.Jobs;
using Xunit;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;
using Game = Formula.Data.Models.Game;

namespace ZalvoMex.Tests.Services2
{
    /// <summary>The game updater, reporting one Updating step before it ends Playable.</summary>
    public class StepUpdater : GameUpdater
    {
        protected override Task<bool> StartCoreAsync()
        {
            Task.Run(() =>
            {
                OnProgressChanged(new GameStateProgress(GameId, 100, GameServiceStatus.Updating));
                OnCompleted(new GameStateResult(GameId, GameServiceStatus.Playable));
            });
            return Task.FromResult(true);
        }
    }

    public class GamePlayManagerTests
    {
        private sealed class Status : IGameStatusManager
        {
            public bool Allowed;
            public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();
            public readonly TaskCompletionSource<bool> Done = new TaskCompletionSource<bool>();

            public bool CanUpdateGame(string gameId, UpdateRequestType updateRequestType = UpdateRequestType.Normal, bool ignoreWorkingStatus = false) => Allowed;
            public Task<GameServiceStatusInfo> SetChangedStateAsync(GameJobState state) => Add("state:" + state.GameServiceStatus);
            public Task SetProgressAsync(GameJobProgress progress) => Add("progress:" + progress.TotalProgress);
            public Task<GameServiceStatusInfo> SetUpdateCompletedStateAsync(GameJobResult result, bool ignoreUninstall = false, bool setIsRunningProcess = false) =>
                Add("completed:" + result.GameServiceStatus, true);
            public Task<GameServiceStatusInfo> SetErrorStateAsync(GameJobResult result) => Add("error", true);

            private Task<GameServiceStatusInfo> Add(string entry, bool done = false)
            {
                Log.Enqueue(entry);
                if (done) Done.TrySetResult(true);
                return Task.FromResult<GameServiceStatusInfo>(null);
            }

            public bool CanUninstallGame(string gameId) => throw new NotImplementedException();
            public Task<GameServiceStatusInfo> GetCurrentStatusInfoAsync(string gameId) => throw new NotImplementedException();
            public Task<GameServiceStatusInfo> GetStatusInfoAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false, bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null) => throw new NotImplementedException();
            public Task UpdateStatusAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false, bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null) => throw new NotImplementedException();
            public Task UpdateUpdatableStatusAsync(string gameId) => throw new NotImplementedException();
            public Task<GameServiceStatus> UpdateCheckableStatusAsync(string gameId) => throw new NotImplementedException();
            public Task<GameServiceStatusInfo> SetGameServiceStatusAsync(string gameId, GameServiceStatus gameServiceStatus, GameUser gameUser = null) => throw new NotImplementedException();
            public Task<GameServiceStatusInfo> SetGameServiceStatusOnLevelUpdateAsync(string gameId, GameServiceStatus gameServiceStatus, GameUser gameUser) => throw new NotImplementedException();
            public Task SetPlayingStatusAsync(GameUser gameUser, GameServiceStatus gameServiceStatus) => throw new NotImplementedException();
            public Task<GameServiceStatusInfo> SetInstallCompletedStateAsync(GameJobResult result) => throw new NotImplementedException();
            public Task SetRunGameStateAsync(GameJobResult result) => throw new NotImplementedException();
        }

        private static async Task<bool> StartUpdateAsync(Status status, Func<IGameJobPipeline, Task> then)
        {
            var builder = new ContainerBuilder();
            builder.AddStates(typeof(StateJobPipeline).Assembly);
            builder.RegisterType<StepUpdater>().As<GameUpdater>();
            var games = new Manager<Game>();
            games.Add("G1", new Game { GameId = "G1" });
            var data = new PurpleDataManager(games);
            using (var container = builder.Build())
            using (var pipeline = new GameJobPipeline(container.Resolve, new Type[0], new[] { typeof(StepUpdater) }, new Type[0]))
            {
                var controller = new GamePlayController(null, null, new GameJobBuilderFactory(pipeline), pipeline, null, null, data);
                var manager = new GamePlayManager(null, null, null, null, null, controller, null, null, status, null, null, null, null, data, null, null, null, null, null);
                var started = await manager.StartUpdateAsync("user1", "G1", UpdateRequestType.Normal).Within();
                await then(pipeline);
                return started;
            }
        }

        [Fact]
        public async Task Update_runs_the_game_updater_and_reports_to_the_status_manager()
        {
            var status = new Status { Allowed = true };
            Assert.True(await StartUpdateAsync(status, _ => status.Done.Task.Within()));
            Assert.Equal(new[] { "state:Updating", "progress:100", "completed:Playable" }, status.Log);
        }

        [Fact]
        public async Task Update_the_status_manager_refuses_starts_no_job()
        {
            var status = new Status { Allowed = false };
            var existed = true;
            Assert.False(await StartUpdateAsync(status, pipeline => { existed = pipeline.Contains("G1"); return Task.CompletedTask; }));
            Assert.False(existed);
            Assert.Empty(status.Log);
        }
    }
}

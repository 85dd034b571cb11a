using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.GameServices;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.States.Configuration;
using Formula.Storage;
using Formula.Data.Game;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.ViewCore;
using Game = Formula.Data.Models.Game;

namespace ZalvoMex.Tests.GameJobs
{
    public class GameUpdaterTests : IDisposable
    {
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn("G1");
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gu-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly IContainer _container;

        public GameUpdaterTests()
        {
            var log = new RecordingLogHandler();
            var builder = new ContainerBuilder().RegisterServices(AppCommandLine.GetOptions(new string[0]), log,
                new AppConfigurationService(null, new Lazy<ILogHandler>(() => log), _dir), new FileConfigurationService(log, "1.0.0", configDirectory: _dir),
                JsonConvert.DeserializeObject<LauncherAppConfig>("{}"), new FileStorageService(log), typeof(GameUpdaterTests).Assembly);
            // State event handlers are scanned from the test assembly, as in AppContainerTests; its handler needs the recorder.
            builder.RegisterInstance(new EventRecorder());
            _container = builder.Build();
        }

        private Game AddGame(string address)
        {
            var game = new Game { GameId = "G1", UpdateServerAddress = address, InstallPath = Path.Combine(_dir, "game"), GetLanguagePak = () => string.Empty };
            _container.Resolve<IManager<Game>>().Add("G1", game);
            return game;
        }

        [Fact]
        public async Task Update_downloads_the_game_files_and_ends_playable()
        {
            _server.Files["a.txt"] = "hello";
            var game = AddGame(_server.Address);
            var log = new ConcurrentQueue<string>();
            var done = new TaskCompletionSource<bool>();
            var handler = new GameUpdateJobHandler("G1", "user1",
                s => { log.Enqueue("state:" + s.GameServiceStatus); return Task.CompletedTask; },
                p => { log.Enqueue("progress:" + p.TotalProgress); return Task.CompletedTask; },
                r => { log.Enqueue("completed:" + r.GameServiceStatus); done.TrySetResult(true); return Task.CompletedTask; },
                r => { log.Enqueue("error"); done.TrySetResult(true); return Task.CompletedTask; });
            var controller = new GamePlayController(null, null, _container.Resolve<IGameJobBuilderFactory>(), _container.Resolve<IGameJobPipeline>(), null, null,
                _container.Resolve<IPurpleDataManager>());

            await controller.UpdateAsync(handler).Within();
            await done.Task.Within();

            Assert.Equal("state:Updating", log.First());
            Assert.Contains("progress:100", log);
            Assert.Equal("completed:Playable", log.Last());
            Assert.Equal("hello", File.ReadAllText(Path.Combine(game.InstallPath, "a.txt")));
        }

        /// <summary>An updater in level mode: one level done between two progress reports.</summary>
        private sealed class LevelUpdater : IUpdater
        {
            public bool IsBusy => false;
            public event EventHandler<UpdaterEventArgs> UpdaterEventReceived;
            public void Init(Game game) { }

            public Task<bool> StartUpdateAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo, bool isForceUpdate = false)
            {
                Task.Run(async () =>
                {
                    var info = new UpdateProgressInfo(100, currentDownloadSize: 50);
                    Raise(new UpdaterEventArgs { EventType = UpdaterEventType.Start, UpdateMode = TinyUpdateMode.Level });
                    await Task.Delay(300);
                    Raise(new UpdaterEventArgs { EventType = UpdaterEventType.Update, UpdateProgressInfo = info });
                    Raise(new UpdaterEventArgs { EventType = UpdaterEventType.CompletedLevel, CompletedLevel = 1 });
                    Raise(new UpdaterEventArgs { EventType = UpdaterEventType.Update, UpdateProgressInfo = info });
                    Raise(new UpdaterEventArgs { EventType = UpdaterEventType.Finish });
                });
                return Task.FromResult(true);
            }

            private void Raise(UpdaterEventArgs e) => UpdaterEventReceived?.Invoke(this, e);
            public Task<bool> StopUpdateAsync() => throw new NotSupportedException();
            public Task<bool> PauseUpdateAsync() => throw new NotSupportedException();
            public Task<bool> ResumeUpdateAsync() => throw new NotSupportedException();
            public Task<bool> CheckFileUpdateAsync(UpdateInfo updateInfo, UpdateRequestInfo requestInfo) => throw new NotSupportedException();
            public Task<bool> DownloadInstallerAsync(UpdateInfo updateInfo) => throw new NotSupportedException();
        }

        [Fact]
        public async Task Level_mode_is_playable_after_the_first_level_and_held_back_progress_is_sent_last()
        {
            var game = AddGame(_server.Address);
            _container.Resolve<IManager<IUpdater>>().Add("G1", new LevelUpdater());
            var updater = _container.Resolve<GameUpdater>();
            var statuses = new ConcurrentQueue<GameServiceStatus>();
            var done = new TaskCompletionSource<GameStateResult>();
            updater.ProgressChanged += (_, p) => statuses.Enqueue(p.NextStatus);
            updater.Completed += (_, r) => done.TrySetResult(r);
            updater.Initialize("G1");
            var context = new StateContext();
            context.SetUserContext(new GameUpdateContext(game));
            updater.SetContext(context);

            Assert.True(await updater.StartAsync().Within());
            Assert.Equal(GameServiceStatus.Playable, (await done.Task.Within()).GameServiceStatus);
            Assert.Equal(new[] { GameServiceStatus.LevelUpdating, GameServiceStatus.PlayableLevelUpdating }, statuses.ToArray());
        }

        public void Dispose()
        {
            _container.Dispose();
            _server.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }
    }
}

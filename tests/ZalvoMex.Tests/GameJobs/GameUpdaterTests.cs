using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Formula.States.Configuration;
using Formula.Data.Game;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Newtonsoft.Json;
using Xunit;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.Support;
using Game = Formula.Data.Models.Game;

namespace ZalvoMex.Tests.GameJobs
{
    public class GameUpdaterTests : IDisposable
    {
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn("G1");
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gu-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly ProgramStart _start;
        private readonly IContainer _container;

        public GameUpdaterTests()
        {
            _start = new ProgramStart().Start();
            _container = _start.Container;
        }

        private Game AddGame(string address)
        {
            var game = new Game { GameId = "G1", UpdateServerAddress = address, InstallPath = Path.Combine(_dir, "game"), GetLanguagePak = () => string.Empty };
            _container.Resolve<IManager<Game>>().Add("G1", game);
            return game;
        }

        [Fact]
        public async Task Level_mode_is_playable_after_the_first_level_and_held_back_progress_is_sent_last()
        {
            // The update server names level mode: each of its two files is a level.
            _server.Mode = 5;
            _server.Files["a.txt"] = "level 1";
            _server.Files["b.txt"] = "level 2";
            var game = AddGame(_server.Address);
            var updater = _container.Resolve<GameUpdater>();
            var statuses = new ConcurrentQueue<GameServiceStatus>();
            var done = new TaskCompletionSource<GameStateResult>();
            updater.ProgressChanged += (_, p) => statuses.Enqueue(p.NextStatus);
            updater.Completed += (_, r) => done.TrySetResult(r);
            updater.Initialize("G1");
            var context = new StateContext();
            context.SetUserContext(new GameUpdateContext(game));
            updater.SetContext(context);

            // The first level comes after the progress interval; the rest, within it, is held back.
            _server.HeldFile = _server.Files.Keys.First();
            _server.Held.Reset();
            _ = Task.Delay(400).ContinueWith(_ => _server.Held.Set());

            Assert.True(await updater.StartAsync().Within());
            Assert.Equal(GameServiceStatus.Playable, (await done.Task.Within()).GameServiceStatus);
            Assert.Equal(GameServiceStatus.LevelUpdating, statuses.First());
            Assert.Equal(GameServiceStatus.PlayableLevelUpdating, statuses.Last());
        }

        public void Dispose()
        {
            _start.Dispose();
            _server.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }
    }
}

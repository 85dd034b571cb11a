using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Updaters
{
    public class UpdaterTests : IDisposable
    {
        private const string GameId = "G1";
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn(GameId);
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "upd-" + Guid.NewGuid().ToString("N"));
        private readonly Formula.Services.Log.Handlers.ILogHandler _log = ProgramLog.Handler;
        private readonly BlockingCollection<UpdaterEventArgs> _pending = new BlockingCollection<UpdaterEventArgs>();
        private readonly Game _game;
        private readonly IUpdater _updater;

        public UpdaterTests()
        {
            _server.Files["a.txt"] = new string('a', 10000);
            _game = new Game { GameId = GameId, UpdateServerAddress = _server.Address, InstallPath = _dir };
            _updater = new Updater(TinyUpdaterFactory.Create(_log, UpdateLogLevel.Info), _log);
            _updater.UpdaterEventReceived += (s, e) => _pending.Add(e);
            new UpdaterDirector(new UpdaterBuilder(_updater)).Build(_game);
        }

        /// <summary>
        /// Waits off the caller's thread: an await on the updater may resume on its task queue's
        /// thread, which must not be blocked.
        /// </summary>
        private Task<UpdaterEventArgs> WaitFor(UpdaterEventType type) => Task.Run(() =>
        {
            while (_pending.TryTake(out var e, TimeSpan.FromSeconds(20)))
                if (e.EventType == type)
                    return e;
            throw new TimeoutException(type.ToString());
        });

        private async Task UpdateFullyAsync()
        {
            Assert.True(await _updater.StartUpdateAsync(_game, UpdateRequestInfo.Empty));
            await WaitFor(UpdaterEventType.Finish);
        }

        [Fact]
        public async Task Update_system_tells_whether_the_installed_version_is_behind_the_server()
        {
            var system = new UpdateSystem(_log);
            _server.Version = 7;
            Assert.True(await system.NeedsUpdateAsync(_game));
            Assert.Equal(0, system.GetLocalVersion(_game));

            await UpdateFullyAsync();
            Assert.False(await system.NeedsUpdateAsync(_game));
            Assert.Equal(7, system.GetLocalVersion(_game));

            _server.Version = 8;
            Assert.True(await system.NeedsUpdateAsync(_game));
        }

        [Fact]
        public void Full_download_info_is_read_from_the_part_that_holds_the_element()
        {
            _server.Service = "fullDownloadUrl=http://cdn/full.zip; <other a=\"1\"/> ;<check_before_run use=\"ON\"/>";

            var info = new UpdateSystem(_log).GetFullDownloadUrlInfo<CheckBeforeRun>(_game);

            Assert.True(info.IsUse);
        }

        public void Dispose()
        {
            _updater.StopUpdateAsync().Wait();
            _server.Dispose();
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }
    }
}

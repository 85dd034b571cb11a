using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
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
        private readonly ConcurrentQueue<UpdaterEventArgs> _seen = new ConcurrentQueue<UpdaterEventArgs>();
        private readonly Game _game;
        private readonly IUpdater _updater;
        private int _pauseOnDownload;

        public UpdaterTests()
        {
            _server.Files["a.txt"] = new string('a', 10000);
            _server.Files["data/b.txt"] = new string('b', 5000);
            _game = new Game { GameId = GameId, UpdateServerAddress = _server.Address, InstallPath = _dir };
            _updater = new Updater(TinyUpdaterFactory.Create(_log, UpdateLogLevel.Info), _log);
            _updater.UpdaterEventReceived += (s, e) =>
            {
                _seen.Enqueue(e);
                _pending.Add(e);
                if (e.EventType == UpdaterEventType.Download && Interlocked.Exchange(ref _pauseOnDownload, 0) == 1)
                    _updater.PauseUpdateAsync().Wait();
            };
            new UpdaterDirector(new UpdaterBuilder(_updater)).Build(_game);
        }

        /// <summary>
        /// Waits off the caller's thread: an await on the updater may resume on its task queue's
        /// thread, which must not be blocked.
        /// </summary>
        private Task<UpdaterEventArgs> WaitFor(UpdaterEventType type) => Task.Run(() =>
        {
            while (_pending.TryTake(out var e, TimeSpan.FromSeconds(10)))
                if (e.EventType == type)
                    return e;
            throw new TimeoutException(type.ToString());
        });

        private UpdateProgressInfo LastProgress() => _seen.Last(e => e.EventType == UpdaterEventType.Update).UpdateProgressInfo;

        private async Task UpdateFullyAsync()
        {
            Assert.True(await _updater.StartUpdateAsync(_game, UpdateRequestInfo.Empty));
            await WaitFor(UpdaterEventType.Finish);
        }

        [Fact]
        public async Task Pause_holds_the_run_resume_finishes_it_and_stop_ends_a_paused_run()
        {
            _pauseOnDownload = 1;
            Assert.True(await _updater.StartUpdateAsync(_game, UpdateRequestInfo.Empty));
            await WaitFor(UpdaterEventType.Pause);
            Assert.False(await _updater.StartUpdateAsync(_game, UpdateRequestInfo.Empty));
            Assert.True(await _updater.ResumeUpdateAsync());
            await WaitFor(UpdaterEventType.Finish);
            Assert.Equal(_server.Files["a.txt"], File.ReadAllText(Path.Combine(_dir, "a.txt")));

            _pauseOnDownload = 1;
            Assert.True(await _updater.StartUpdateAsync(_game, UpdateRequestInfo.Empty, isForceUpdate: true));
            await WaitFor(UpdaterEventType.Pause);
            Assert.True(await _updater.StopUpdateAsync());
            await WaitFor(UpdaterEventType.Stop);

            Assert.False(_updater.IsBusy);
            Assert.True(LastProgress().CurrentDownloadSize < 15000UL);
            Assert.False(await _updater.ResumeUpdateAsync());
        }

        [Fact]
        public async Task Check_files_downloads_again_only_the_file_changed_on_disk()
        {
            await UpdateFullyAsync();
            var changed = Path.Combine(_dir, "data", "b.txt");
            File.WriteAllText(changed, "broken");

            Assert.True(await _updater.CheckFileUpdateAsync(_game, UpdateRequestInfo.Empty));
            await WaitFor(UpdaterEventType.Finish);

            Assert.Equal(_server.Files["data/b.txt"], File.ReadAllText(changed));
            Assert.Equal(TinyUpdateMode.FileCheck, _seen.Last(e => e.EventType == UpdaterEventType.Start).UpdateMode);
            Assert.Equal(1U, LastProgress().TotalFileCount);
            Assert.Equal(5000UL, LastProgress().TotalDownloadSize);
        }

        [Fact]
        public async Task An_unreachable_server_raises_an_error_event_with_the_game()
        {
            _game.UpdateServerAddress = "http://127.0.0.1:" + LocalHttpServer.FreePort();

            Assert.True(await _updater.StartUpdateAsync(_game, UpdateRequestInfo.Empty));
            var error = await WaitFor(UpdaterEventType.Error);

            Assert.Equal((int)UpdateErrorCode.UpdateServerError, error.Error.Code);
            Assert.Equal((long)UpdateErrorCode.UpdateServerError, error.Error.ErrorDetailMessage.ErrorCode);
            Assert.Same(_game, error.UpdateException.UpdateInfo);
            Assert.Equal(GameId, error.UpdateException.ExceptionParam.GameId);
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

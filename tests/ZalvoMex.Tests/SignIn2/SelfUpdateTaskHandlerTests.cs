using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Updaters;
using Xunit;
using ZalvoMex.Managers;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.UpdateSystem;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.SignIn2
{
    /// <summary>
    /// The launcher's self-update task stopped during its update, against the update-server
    /// stand-in on 127.0.0.1 (the update itself: Services32/ScheduledSelfUpdateTests).
    /// </summary>
    public class SelfUpdateTaskHandlerTests : IDisposable
    {
        private const string GameId = "PURPLE";
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn(GameId) { Version = 2, Service = "globalVersion=2" };
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "self-" + Guid.NewGuid().ToString("N"));
        private readonly ConcurrentQueue<SelfUpdateStatus> _statuses = new ConcurrentQueue<SelfUpdateStatus>();
        private readonly SelfUpdateTaskHandler _handler;

        public SelfUpdateTaskHandlerTests()
        {
            var log = ProgramLog.Handler;
            var games = new Manager<Game>();
            games.Add(GameId, new Game { GameId = GameId, UpdateServerAddress = _server.Address, InstallPath = _dir, GetLanguagePak = () => string.Empty });
            _handler = new SelfUpdateTaskHandler(new SelfUpdateCopier(), new SelfUpdateLogger(log), new SelfUpdateProcessor(log, new Manager<IUpdater>()),
                new UpdateInfoChecker(log, new Manager<Formula.Updaters.TinyUpdater>()), new PurpleDataManager(games));
            _handler.StatusChanged += (s, e) => _statuses.Enqueue(e.Status);
        }

        public void Dispose()
        {
            _handler.Dispose();
            _server.Dispose();
            if (Directory.Exists(_dir))
                Directory.Delete(_dir, true);
        }

        [Fact]
        public async Task Stop_during_the_update_ends_it_as_canceled()
        {
            _server.Files["Purple.exe"] = new string('p', 200000);
            _handler.ProgressChanged += (s, e) => _handler.StopAsync();

            Assert.False(await _handler.StartAsync(GameId));
            Assert.Equal(new[] { SelfUpdateStatus.CheckVersion, SelfUpdateStatus.Updating, SelfUpdateStatus.Canceled }, _statuses.ToArray());
        }
    }
}

using System;
using System.IO;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Xunit;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.ViewCore;

namespace ZalvoMex.Tests.Services2
{
    public class UpdaterActionInvokerTests : IDisposable
    {
        private readonly UpdateServerStandIn _server = new UpdateServerStandIn("G1");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "inv-" + Guid.NewGuid().ToString("N"));
        private readonly Game _game;
        private readonly IUpdater _updater;

        public UpdaterActionInvokerTests()
        {
            _server.Files["a.txt"] = "hello";
            _game = new Game { GameId = "G1", UpdateServerAddress = _server.Address, InstallPath = _dir, GetLanguagePak = () => string.Empty };
            var log = new RecordingLogHandler();
            _updater = new Updater(TinyUpdaterFactory.Create(log, UpdateLogLevel.Info), log);
            new UpdaterDirector(new UpdaterBuilder(_updater)).Build(_game);
        }

        [Fact]
        public async Task Update_against_the_update_server_completes_on_the_finish_event()
        {
            using (var invoker = new UpdaterActionInvoker(_updater, u => u.StartUpdateAsync(_game, UpdateRequestInfo.Empty), UpdaterEventType.Finish))
            {
                Assert.True(await invoker.InvokeAsync().Within());
            }
            Assert.Equal("hello", File.ReadAllText(Path.Combine(_dir, "a.txt")));
        }

        [Fact]
        public async Task Refused_action_and_disposed_wait_both_report_false()
        {
            using (var refused = new UpdaterActionInvoker(_updater, u => Task.FromResult(false), UpdaterEventType.Finish))
            {
                Assert.False(await refused.InvokeAsync().Within());
            }
            var waiting = new UpdaterActionInvoker(_updater, u => Task.FromResult(true), UpdaterEventType.Finish);
            var result = waiting.InvokeAsync();
            waiting.Dispose();
            Assert.False(await result.Within());
        }

        public void Dispose()
        {
            _server.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }
    }
}

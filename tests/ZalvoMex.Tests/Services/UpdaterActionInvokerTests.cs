using System.Threading.Tasks;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Xunit;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.States;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    public class UpdaterActionInvokerTests
    {
        private readonly IUpdater _updater = new Updater(TinyUpdaterFactory.Create(ProgramLog.Handler, UpdateLogLevel.Info), ProgramLog.Handler);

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
    }
}

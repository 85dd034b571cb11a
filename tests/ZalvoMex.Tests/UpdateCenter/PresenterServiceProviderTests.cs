using System.Threading.Tasks;
using Autofac;
using Formula.Data.GameServices;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Presenters;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class PresenterServiceProviderTests
    {
        [Fact]
        public async Task A_jobs_progress_reaches_its_games_progress_and_update_centre_contexts_in_steps_within_0_to_100()
        {
            using (var start = new ProgramStart().Start())
            {
                var presenters = start.Get<IPresenterServiceProvider>();
                var games = start.Get<IProgressContextManager>();
                var updateCentre = start.Get<IUpdateCenterContextSupplier>();
                games.Get("g1").GameServiceStatus = GameServiceStatus.Updatable;
                updateCentre.ResetUpdateRequiredContextList();
                var item = updateCentre.GetUpdateContext("g1").ProgressContext;
                // An update job's handler whose progress goes to the presenters, as GameStatusManager hands it on.
                var handler = new GameUpdateJobHandler("g1", "u", null, p =>
                {
                    presenters.OnProgressChanged(p);
                    return Task.CompletedTask;
                }, null, null);

                await handler.OnProgressAsync(new GameStateProgress("g1", 42, GameServiceStatus.Updating));
                Assert.Equal(42, games.Get("g1").ProgressContext.Progress);
                Assert.Equal(42, item.Progress);
                Assert.Equal(0, games.Get("g2").ProgressContext.Progress);

                await handler.OnProgressAsync(new GameStateProgress("g1", 42.05, GameServiceStatus.Updating));
                Assert.Equal(42, games.Get("g1").ProgressContext.Progress);
                // The update centre redraws at most every 200 ms, but always shows the end.
                await handler.OnProgressAsync(new GameStateProgress("g1", 60, GameServiceStatus.Updating));
                Assert.Equal(60, games.Get("g1").ProgressContext.Progress);
                Assert.Equal(42, item.Progress);
                await handler.OnProgressAsync(new GameStateProgress("g1", 120, GameServiceStatus.Updating));
                Assert.Equal(100, games.Get("g1").ProgressContext.Progress);
                Assert.Equal(100, item.Progress);

                // Sent to the launcher's own presenters only, a game's progress context does not hear it.
                presenters.OnProgressChanged(new GameJobProgress(100, new GameStateProgress("g2", 30, GameServiceStatus.Updating),
                    UpdateMode.Update, UpdateRequestType.Normal), PresenterType.PurpleMinor);
                Assert.Equal(0, games.Get("g2").ProgressContext.Progress);
            }
        }
    }
}

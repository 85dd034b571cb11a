using System;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Data.GameServices;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class UpdateCenterViewModelTests
    {
        [Fact]
        public void Items_show_the_worked_and_waiting_games_and_start_all_updates_the_waiting_game_from_the_update_server()
        {
            var g2 = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var updateServer = new UpdateServerStandIn(g2))
            using (var start = new ProgramStart())
            {
                var folder = start.AddGame(g2, updateServer.Address, 1);
                updateServer.Version = 2;
                updateServer.Files["a.txt"] = "hello";
                start.Start(b => b.RegisterType<UpdateCenterViewModel>());
                start.Get<IMyGameService>().InitializeAsync().Wait();
                var supplier = start.Get<IUpdateCenterContextSupplier>();
                var viewModel = start.Get<UpdateCenterViewModel>();
                Assert.True(viewModel.IsEmpty);

                var games = start.Get<IProgressContextManager>();
                foreach (var gameId in new[] { "g1", g2, "g3" })
                    games.Get(gameId).GameServiceStatus = GameServiceStatus.Updatable;
                supplier.ResetUpdateRequiredContextList();
                supplier.GetUpdateContext("g1").ServiceStatus = GameServiceStatus.Updating;
                supplier.GetUpdateContext("g3").ServiceStatus = GameServiceStatus.Pending;
                supplier.Sort(new[] { "g1", g2, "g3" });

                Assert.Equal("Working Updatable Pending", string.Join(" ", viewModel.UpdateCenterItems.Select(x => x.UpdateCenterItemType)));
                Assert.Equal("g1", viewModel.UpdateCenterContext.GameId);
                Assert.Same(supplier.GetUpdateContext("g1").ProgressContext, viewModel.ProgressContext);
                Assert.True(viewModel.ShowCancelButton && viewModel.HasPendingItems && viewModel.IsEnabledStartCommand);

                viewModel.StartAllCommand.Execute(null);
                Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(folder, "a.txt")) && !start.Get<IGameJobPipeline>().Contains(g2), 20000));

                viewModel.RemoveCommand.Execute(viewModel.UpdateCenterItems.First(x => x.Context.GameId == "g3"));
                Assert.True(SpinWait.SpinUntil(() => !viewModel.IsCommandProcessing && supplier.GetUpdateContext("g3") == null, 5000));
                Assert.DoesNotContain(viewModel.UpdateCenterItems, x => x.Context.GameId == "g3");
            }
        }
    }
}

using System.Linq;
using System.Threading;
using Autofac;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class UpdateCenterViewModelTests
    {
        [Fact]
        public void Items_show_the_worked_and_waiting_games_and_the_commands_reach_the_handler_and_the_list()
        {
            var playManager = new Given<IGamePlayManager>();
            using (var start = new ProgramStart().Start(b =>
                   {
                       b.RegisterInstance(playManager.Instance).As<IGamePlayManager>();
                       b.RegisterInstance(new Given<IPurpleUpdateCenterManager>().Instance).As<IPurpleUpdateCenterManager>();
                   }))
            {
                var supplier = start.Get<IUpdateCenterContextSupplier>();
                var viewModel = new UpdateCenterViewModel(null, start.Get<ILogHandler>(), supplier,
                    start.Get<IUpdateCenterTaskHandler>(), new SelfUpdateContext());
                Assert.True(viewModel.IsEmpty);

                var games = start.Get<IProgressContextManager>();
                foreach (var gameId in new[] { "g1", "g2", "g3" })
                    games.Get(gameId).GameServiceStatus = GameServiceStatus.Updatable;
                supplier.ResetUpdateRequiredContextList();
                supplier.GetUpdateContext("g1").ServiceStatus = GameServiceStatus.Updating;
                supplier.GetUpdateContext("g3").ServiceStatus = GameServiceStatus.Pending;
                supplier.Sort(new[] { "g1", "g2", "g3" });

                Assert.Equal("Working Updatable Pending", string.Join(" ", viewModel.UpdateCenterItems.Select(x => x.UpdateCenterItemType)));
                Assert.Equal("g1", viewModel.UpdateCenterContext.GameId);
                Assert.Same(supplier.GetUpdateContext("g1").ProgressContext, viewModel.ProgressContext);
                Assert.True(viewModel.ShowCancelButton && viewModel.HasPendingItems && viewModel.IsEnabledStartCommand);

                viewModel.StartAllCommand.Execute(null);
                Assert.True(SpinWait.SpinUntil(() => !viewModel.IsCommandProcessing && playManager.Calls.Count == 1, 5000));
                Assert.Equal("StartUpdateAsync ,g2,Normal,False,False,False", playManager.Calls[0]);

                viewModel.RemoveCommand.Execute(viewModel.UpdateCenterItems[1]);
                Assert.True(SpinWait.SpinUntil(() => !viewModel.HasUpdatableItems && !viewModel.IsCommandProcessing, 5000));
                Assert.Equal(new[] { "g1", "g3" }, viewModel.UpdateCenterItems.Select(x => x.Context.GameId));
                Assert.Null(supplier.GetUpdateContext("g2"));
            }
        }
    }
}

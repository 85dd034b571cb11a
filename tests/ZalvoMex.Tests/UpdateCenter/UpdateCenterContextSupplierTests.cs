using System.Linq;
using Autofac;
using Formula.Data.GameServices;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class UpdateCenterContextSupplierTests
    {
        [Fact]
        public void The_list_follows_the_games_waiting_for_an_update_and_can_be_reordered_and_trimmed()
        {
            using (var start = new ProgramStart().Start())
            {
                var games = start.Get<IProgressContextManager>();
                var supplier = start.Get<IUpdateCenterContextSupplier>();
                var changes = 0;
                supplier.UpdateContextCollectionChanged += (s, e) => changes++;

                games.Get("g1").GameServiceStatus = GameServiceStatus.Updatable;
                games.Get("g2").GameServiceStatus = GameServiceStatus.Updatable;
                games.Get("g3").GameServiceStatus = GameServiceStatus.Playable;
                supplier.ResetUpdateRequiredContextList();
                var g2 = supplier.GetUpdateContext("g2");
                Assert.Equal(GameServiceStatus.Updatable, g2.ServiceStatus);
                Assert.NotNull(g2.ProgressContext);

                supplier.GetUpdateContext("g1").ServiceStatus = GameServiceStatus.Updating;
                games.Get("g1").GameServiceStatus = GameServiceStatus.Updating;
                games.Get("g2").GameServiceStatus = GameServiceStatus.Playable;
                games.Get("g3").GameServiceStatus = GameServiceStatus.Updatable;
                supplier.ResetUpdateRequiredContextList();
                Assert.Equal(new[] { "g1", "g3" }, supplier.UpdateContextList.Select(x => x.GameId));

                supplier.Sort(new[] { "g3" });
                Assert.Equal(new[] { "g3", "g1" }, supplier.UpdateContextList.Select(x => x.GameId));

                supplier.DeleteUpdateContext("g3");
                Assert.Null(supplier.GetUpdateContext("g3"));
                Assert.Equal(new[] { "g1" }, supplier.UpdateContextList.Select(x => x.GameId));
                Assert.Equal(4, changes);
            }
        }
    }
}

using System.Threading;
using System.Threading.Tasks;
using Autofac;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.UpdateCenter
{
    public class UpdateCenterTaskHandlerTests
    {
        [Fact]
        public async Task A_start_waits_for_the_running_one_and_a_stop_ends_the_walk_before_the_next_game()
        {
            var games = new Given<IGamePlayManager>();
            var purple = new Given<IPurpleUpdateCenterManager>();
            using (var start = new ProgramStart().Start(b =>
                   {
                       b.RegisterInstance(games.Instance).As<IGamePlayManager>();
                       b.RegisterInstance(purple.Instance).As<IPurpleUpdateCenterManager>();
                   }))
            {
                var handler = start.Get<IUpdateCenterTaskHandler>();
                var gate = new TaskCompletionSource<bool>();
                games.On(nameof(IGamePlayManager.StartUpdateAsync), _ => gate.Task);

                var first = handler.StartUpdateAsync(UpdateRequestType.Normal, "g1", "g2");
                var second = handler.ForceUpdateAsync("g3");
                Assert.True(handler.IsRequesting);
                Assert.Equal(new[] { "StartUpdateAsync ,g1,Normal,False,False,False" }, games.Calls);

                var stop = handler.StopUpdateCenterTaskAsync();
                gate.SetResult(true);
                await Task.WhenAll(first, second, stop);
                Assert.Equal(new[] { "StartUpdateAsync ,g1,Normal,False,False,False", "StartUpdateAsync ,g3,ForceUpdate,True,False,False" }, games.Calls);
                Assert.False(handler.IsRequesting);

                handler.IsEnabled = false;
                await handler.StartUpdateAsync(UpdateRequestType.Normal, "g4");
                await handler.CancelAsync("g1");
                Assert.Equal("CancelAsync g1", games.Calls[2]);
                Assert.Equal(3, games.Calls.Count);
                Assert.Empty(purple.Calls);
            }
        }
    }
}

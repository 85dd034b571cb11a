using System;
using System.IO;
using System.Threading;
using Autofac;
using Formula.Data.GameServices;
using NcStsServer;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services32
{
    /// <summary>
    /// A second start's nc-purple: link, handed to the running launcher after sign-in: the link's
    /// game runs, after its update when it needs one.
    /// </summary>
    public class LinkStartTests
    {
        [Fact]
        public void A_link_runs_its_installed_game_and_updates_one_that_needs_it_first()
        {
            var gameId = "L" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            {
                var folder = program.AddGame(gameId, server.Address, 1);
                var c = program.Start().Container;
                program.SignIn();
                c.Resolve<AppManager>().ActivateLauncher(new[] { "nc-purple:?game-id=LM" });
                Assert.EndsWith("@" + Path.Combine(folder, "bin64"), ProgramStart.WaitForRun(folder));

                // A newer version on the update server: the next link, once the client has ended,
                // updates the game, then runs it.
                Assert.True(SpinWait.SpinUntil(() => c.Resolve<IProgressContextManager>().Get(gameId).GameServiceStatus == GameServiceStatus.Playable, 20000));
                File.Delete(Path.Combine(folder, "bin64", "ran.txt"));
                server.Version = 2;
                server.Files["data.pak"] = "new data";
                c.Resolve<AppManager>().ActivateLauncher(new[] { "nc-purple:?game-id=LM" });
                Assert.NotNull(ProgramStart.WaitForRun(folder));
                Assert.Equal("new data", File.ReadAllText(Path.Combine(folder, "data.pak")));
            }
        }
    }
}

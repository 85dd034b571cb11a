using System;
using System.IO;
using System.Threading;
using Autofac;
using Formula.View.Core;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Services25;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services32
{
    /// <summary>
    /// A game's run after sign-in goes through the preparation's checks: its files must match the
    /// update server's and its user must still be signed in at the STS stand-in.
    /// </summary>
    public class RunPreparationTests
    {
        [Fact]
        public void A_run_is_refused_for_damaged_files_and_for_a_user_signed_out_at_the_platform()
        {
            var gameId = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var apiGate = new LocalHttpServer(r => (404, "{}")))
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts.Port, config: new JObject { ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port } }))
            {
                var folder = SignedInStart.AddGame(program.Dir, gameId, server.Address, 1);
                server.Files["data.pak"] = "data";
                File.WriteAllText(Path.Combine(folder, "data.pak"), "damaged");
                try
                {
                    program.Run(c => SignedInStart.Run(c, "user-9", user =>
                    {
                        var manager = c.Resolve<IGamePlayManager>();
                        Assert.True(manager.RunGameAsync("user-9", gameId).Wait(10000));
                        Assert.False(c.Resolve<IGameJobPipeline>().Contains(gameId));
                        Assert.Null(SignedInStart.WaitForRun(folder, 1000));

                        File.WriteAllText(Path.Combine(folder, "data.pak"), "data");
                        Assert.True(manager.RunGameAsync("user-9", gameId).Wait(10000));
                        Assert.NotNull(SignedInStart.WaitForRun(folder));
                        // The internet cafe's charge was asked; the API gate has no answer: not paid.
                        Assert.False(c.Resolve<IGamePlayPreparationService>().IsInternetCafeChargeable(gameId));

                        File.Delete(Path.Combine(folder, "bin64", "ran.txt"));
                        Assert.True(user.SignOutAsync().Wait(10000));
                        Assert.True(SpinWait.SpinUntil(() => !user.IsLogged, 10000));
                        Assert.True(manager.RunGameAsync("user-9", gameId).Wait(10000));
                        Assert.Null(SignedInStart.WaitForRun(folder, 1000));
                    }), b => b.HandingNone(typeof(INavigateService)));
                }
                finally
                {
                    SignedInStart.RemoveGame(gameId);
                }
            }
        }
    }
}

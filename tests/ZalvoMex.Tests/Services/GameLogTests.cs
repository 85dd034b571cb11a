using System;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Services.Log.Handlers;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Tests.GameJobs;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// A game installed, run and uninstalled after sign-in: each step's game log reaches LogD and
    /// the map log (on the API gate) at a local listener.
    /// </summary>
    public class GameLogTests
    {
        [Fact]
        public void Installing_running_and_uninstalling_a_game_send_their_game_logs()
        {
            var gameId = "G" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var listener = new LocalHttpServer(r => (200, "{}")))
            using (var downloads = new GameJobsTests.FileServer(GameJobsTests.Programs.Value))
            using (var server = new UpdateServerStandIn(gameId) { Service = "" })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(new JObject
                   {
                       ["apiGate"] = new JObject { ["host"] = listener.BaseUri, ["port"] = listener.Port },
                       ["logDHostUri"] = listener.BaseUri,
                   }, sts: sts))
            {
                server.Service = $"fullDownloadUrl={downloads.Address}/Setup.exe;{downloads.Address}/Client.exe\nexeFileName=Setup.exe";
                var folder = program.AddGame(gameId, server.Address, null);
                var c = program.Start().Container;
                program.SignIn();
                var manager = c.Resolve<IGamePlayManager>();
                Assert.True(manager.StartInstallAsync(gameId, UpdateRequestType.Normal, new GameInstallationOptions(folder)).Wait(20000));
                Assert.True(SpinWait.SpinUntil(() => c.Resolve<IGameChecker>().CheckInstallation(gameId), 20000));
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.NotNull(ProgramStart.WaitForRun(folder));
                Assert.True(manager.UninstallGameAsync(gameId).Wait(20000));
                c.Resolve<ILogHandler>().Flush();

                string Sent(string path) => string.Concat(listener.Requests.Where(r => r.PathAndQuery == path).Select(r => r.Body));
                Assert.True(SpinWait.SpinUntil(() => new[] { "lc_lobby_game_install", "lc_lobby_rg", "lc_lobby_delete" }.All(Sent("/logd/log/send").Contains), 20000),
                    Sent("/logd/log/send"));
                Assert.True(SpinWait.SpinUntil(() => new[] { "added", "removed" }.All(Sent("/logs/v1.0/app-1/logs").Contains), 20000),
                    Sent("/logs/v1.0/app-1/logs"));
            }
        }
    }
}

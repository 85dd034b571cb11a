using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Autofac;
using Formula.Data.GameServices;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Common;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// A game's run after sign-in goes through the preparation's checks: its files must match the
    /// update server's and its user must still be signed in at the STS stand-in; a run refused is
    /// told to the user.
    /// </summary>
    public class RunPreparationTests
    {
        [Fact]
        public void A_run_is_refused_with_a_message_for_damaged_files_and_for_a_user_signed_out_at_the_platform()
        {
            var gameId = "P" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var apiGate = new LocalHttpServer(r => (404, "{}")))
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(new JObject { ["apiGate"] = new JObject { ["host"] = apiGate.BaseUri, ["port"] = apiGate.Port } }, sts: sts))
            {
                var folder = program.AddGame(gameId, server.Address, 1);
                server.Files["data.pak"] = "data";
                File.WriteAllText(Path.Combine(folder, "data.pak"), "damaged");
                var c = program.Start().Container;
                var user = program.SignIn();
                var manager = c.Resolve<IGamePlayManager>();
                var game = c.Resolve<IProgressContextManager>().Get(gameId);
                // A run shows as the game playing: the times it did are counted.
                var played = 0;
                game.PropertyChanged += (s, e) => played += e.PropertyName == "GameServiceStatus" && game.GameServiceStatus == GameServiceStatus.Playing ? 1 : 0;
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.False(c.Resolve<IGameJobPipeline>().Contains(gameId));
                Assert.Equal(0, played);
                // The user is told why, in the dialog.
                Assert.Equal(new[] { "ShowAlertMessage " + Text("PleaseProceedAfterGameCheckFiles") }, program.Dialogs.Calls);

                File.WriteAllText(Path.Combine(folder, "data.pak"), "data");
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.NotNull(ProgramStart.WaitForRun(folder));
                // The internet cafe's charge was asked; the API gate has no answer: not paid.
                Assert.False(c.Resolve<IGamePlayPreparationService>().IsInternetCafeChargeable(gameId));

                Assert.True(user.SignOutAsync().Wait(20000));
                // Signed out, once the client has ended.
                Assert.True(SpinWait.SpinUntil(() => !user.IsLogged && game.GameServiceStatus == GameServiceStatus.Playable, 20000));
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.Equal(1, played);
                Assert.Equal("ShowAlertMessage " + Text("PleaseSignInAgain"), Assert.Single(program.Dialogs.Calls.Skip(1)));
            }
        }

        private static string Text(string key) => LocalizationEx.GetUiString(key, CultureInfo.CurrentUICulture);
    }
}

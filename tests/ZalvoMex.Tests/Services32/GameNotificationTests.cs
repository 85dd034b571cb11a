using System;
using System.Globalization;
using System.Threading;
using Autofac;
using NcStsServer;
using Xunit;
using ZalvoMex.Common;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services32
{
    /// <summary>
    /// A game's update, started as the update centre starts it, signed in on the STS stand-in: its
    /// end and its failure each show as a toast; notifications turned off stay off at the next start.
    /// </summary>
    public class GameNotificationTests
    {
        private static string Toast(IContainer c) => ((NotificationService)c.Resolve<INotificationService>()).ToastNotifier?.Notifier?.Title;

        [Fact]
        public void An_update_that_ends_and_one_that_fails_are_notified_and_turning_notifications_off_lasts()
        {
            var gameId = "N" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId) { Version = 2 })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            {
                program.AddGame(gameId, server.Address, 1);
                var c = program.Start().Container;
                program.SignIn();
                var culture = CultureInfo.CurrentUICulture;
                var manager = c.Resolve<IGamePlayManager>();
                server.Files["data.pak"] = "new data";
                Assert.True(manager.StartUpdateAsync(null, gameId, UpdateRequestType.Normal).Wait(10000));
                Assert.True(SpinWait.SpinUntil(() => Toast(c) == LocalizationEx.GetUiString("GameUpdateCompleted", culture), 20000));

                // A file the server lists but cannot give: the update fails.
                server.Version = 3;
                server.Files["gone.pak"] = "x";
                server.HeldFile = "gone.pak";
                server.Held.Reset();
                Assert.True(manager.StartUpdateAsync(null, gameId, UpdateRequestType.Normal).Wait(10000));
                Thread.Sleep(500);
                server.Dispose();
                Assert.True(SpinWait.SpinUntil(() => Toast(c) == LocalizationEx.GetUiString("GameUpdateError", culture), 30000));

                // A game id the configs do not give is refused, as a run or an install is.
                Assert.Throws<AggregateException>(() => manager.StartUpdateAsync(null, "unknown", UpdateRequestType.Normal).Wait());
                Assert.False(c.Resolve<IGameJobPipeline>().Contains("unknown"));

                c.Resolve<INotificationService>().EnableNotification(false);

                Assert.False(program.Start().Get<INotificationService>().Setting.IsEnabled);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Autofac;
using Formula.Services.Log.Handlers;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Events;
using ZalvoMex.Services;
using ZalvoMex.Services.Notifications;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// The launcher's own update under the game id the shipped config names: it runs after sign-in
    /// against the update server stand-in, its end notified, and again on the scheduler's timer
    /// while the launcher stays open.
    /// </summary>
    public class ScheduledSelfUpdateTests
    {
        private static string Read(string path)
        {
            try
            {
                return File.Exists(path) ? File.ReadAllText(path) : null;
            }
            catch (IOException)
            {
                return null;
            }
        }

        [Fact]
        public void The_shipped_launcher_game_updates_after_sign_in_and_again_on_the_timer()
        {
            // The config shipped beside the program.
            var gameId = (string)JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LauncherAppConfig.json")))["gameId"];
            Assert.False(string.IsNullOrEmpty(gameId));
            var updated = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "selfupdate-32.txt");
            using (var server = new UpdateServerStandIn(gameId) { Version = 2 })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(new JObject { ["gameId"] = gameId, ["updateServerAddress"] = server.Address }, sts: sts))
            {
                server.Files["selfupdate-32.txt"] = "second";
                try
                {
                    // The scheduler's self-update interval made short (the program's is an hour).
                    program.Start(b => b.Register(c => new SchedulingService(c.Resolve<ILogHandler>(), 600000, 500)).As<ISchedulingService>().SingleInstance());
                    var notices = new List<SystemPushMessageType>();
                    program.Get<ISystemPushMessageService>().MessageReceived += (s, e) => notices.Add(e.MessageType);
                    program.SignIn();
                    // Its end is told as a toast, with the tray icon up; updated, the launcher is the latest.
                    var toasts = (NotificationService)program.Get<INotificationService>();
                    Assert.True(SpinWait.SpinUntil(() => Read(updated) == "second" && toasts.ToastNotifier?.Notifier != null, 20000));
                    Assert.Equal(SelfUpdateStatus.Finished, program.Get<SelfUpdateContext>().MinorSelfUpdateStatus);
                    Assert.Equal(SystemPushMessageType.SelfUpdateCompleted, Assert.Single(notices));
                    Assert.Contains("Create", program.Tray.Calls);
                    Assert.False(program.Get<ISelfUpdateService>().NeedsUpdateAsync().Result);

                    // The file first: a tick between the two would take the new version with the old file.
                    server.Files["selfupdate-32.txt"] = "third";
                    server.Version = 3;
                    Assert.True(SpinWait.SpinUntil(() => Read(updated) == "third", 20000));
                }
                finally
                {
                    File.Delete(updated);
                    File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, gameId + ".version"));
                }
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using Autofac;
using Formula.Services.Platform.Services;
using Newtonsoft.Json;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Events;
using ZalvoMex.Services;
using ZalvoMex.Services.Notifications;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Updaters;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services25
{
    /// <summary>
    /// The start after sign-in, signed in on the STS stand-in: the launcher's own update runs against
    /// the update-server stand-in, and its end is told as a notification.
    /// </summary>
    public class SelfUpdateTests
    {
        private const string GameId = "PURPLE25";

        [Fact]
        public void After_sign_in_the_launcher_updates_itself_and_its_end_is_notified()
        {
            var updated = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "selfupdate-25.txt");
            using (var server = new UpdateServerStandIn(GameId) { Version = 2, Service = "globalVersion=2" })
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(new JObject { ["gameId"] = GameId, ["updateServerAddress"] = server.Address }, sts: sts))
            {
                server.Files["selfupdate-25.txt"] = "new launcher";
                try
                {
                    var c = program.Start().Container;
                    Assert.True(c.Resolve<ISignInProvider>().SignInToCliGateAsync("token-1").Result.IsSuccess);
                    var notices = new List<SystemPushMessageType>();
                    c.Resolve<ISystemPushMessageService>().MessageReceived += (s, e) => notices.Add(e.MessageType);
                    var mainUser = new MainUser(c.Resolve<IMainUserInfoService>(), c.Resolve<INcClientFactory>().CreateNcClient(c.Resolve<ApiGate>(), c.Resolve<CliGate>()),
                        JsonConvert.DeserializeObject<UserInfo>("{\"_userId\":\"user-9\"}"));

                    // The sign-in's success path starts the update services beside the main shell.
                    Assert.True(c.Resolve<AppManager>().StartAfterSignInAsync(mainUser).Wait(20000));
                    Assert.Contains("MainShellViewModel", program.Navigation.Windows);
                    var started = c.Resolve<UpdateServiceStarter>().StartAsync();
                    Assert.True(started.Wait(30000) && started.Result);

                    Assert.Equal(SelfUpdateStatus.Finished, c.Resolve<SelfUpdateContext>().MinorSelfUpdateStatus);
                    Assert.Equal("new launcher", File.ReadAllText(updated));
                    Assert.Equal(SystemPushMessageType.SelfUpdateCompleted, Assert.Single(notices));
                    // It shows as a toast, with the tray icon up.
                    Assert.NotNull(((NotificationService)c.Resolve<INotificationService>()).ToastNotifier?.Notifier);
                    Assert.Contains("Create", program.Tray.Calls);
                    // Updated, the launcher is the latest: the next check skips.
                    Assert.False(c.Resolve<ISelfUpdateService>().NeedsUpdateAsync().Result);
                }
                finally
                {
                    UserContext.LoadAsync(null).Wait();
                    File.Delete(updated);
                    File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, GameId + ".version"));
                }
            }
        }
    }
}

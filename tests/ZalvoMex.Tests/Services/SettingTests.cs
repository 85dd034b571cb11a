using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using Autofac;
using Formula.Agents.Models;
using Formula.Data.GameServices;
using Formula.Domain;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using ReactiveUI;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels.Settings;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.Updaters;

namespace ZalvoMex.Tests.Services
{
    /// <summary>
    /// Settings through the program's container: a setting changed on its page is kept in file
    /// storage and handed on; the notification setting decides whether push messages show.
    /// </summary>
    public class SettingTests
    {
        [Fact]
        public void The_general_page_offers_the_configs_languages_and_the_one_chosen_is_the_uis_again_at_the_next_start()
        {
            var (defaultCulture, culture) = (CultureInfo.DefaultThreadCurrentUICulture, CultureInfo.CurrentUICulture);
            using (var program = new ProgramStart(new JObject { ["supportsLanguage"] = new JArray("ko_KR", "es_XL") }))
            {
                try
                {
                    var page = program.Start(b => b.RegisterType<GeneralSettingViewModel>().WithParameter(TypedParameter.From<MvvmDialogs.IDialogService>(null)))
                        .Get<GeneralSettingViewModel>();
                    Assert.Equal(new[] { AppLanguage.ko_KR, AppLanguage.es_XL }, page.SupportsLanguage.ToArray());
                    page.ChangeLanguageCommand.Execute(AppLanguage.ko_KR);
                    Assert.Equal("ko-KR", CultureInfo.DefaultThreadCurrentUICulture.Name);
                    // A language whose culture this system cannot make (es-XL under Mono) is not taken nor saved.
                    page.ChangeLanguageCommand.Execute(AppLanguage.es_XL);
                    Assert.Equal(AppLanguage.ko_KR, page.Setting.AppLanguage);

                    CultureInfo.DefaultThreadCurrentUICulture = defaultCulture;
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                    program.Start();
                    Assert.Equal("ko-KR", CultureInfo.CurrentUICulture.Name);
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentUICulture = defaultCulture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
            }
        }

        [Fact]
        public void An_alarm_switch_on_the_alarm_page_is_told_to_the_talk_tool_through_the_agent()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            using (var agent = new AgentHost(program.Folder))
            {
                agent.Start();
                program.Start(b => b.RegisterType<AlarmSettingViewModel>());
                program.SignIn();
                program.Get<AlarmSettingViewModel>().Setting.UseAlarm = true;
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "Common"), 20000));
                var message = agent.Received.First(r => r.Command == "Common").Data;
                Assert.Equal(PurpleBoxCode.Talk, (string)message["Code"]);
                Assert.Equal("true", (string)JObject.Parse((string)message["Message"])["arg"]);
            }
        }

        [Fact]
        public void Notifications_turned_off_show_no_toast_until_reset()
        {
            using (var program = new ProgramStart().Start())
            {
                var notifications = (NotificationService)program.Get<INotificationService>();
                var push = program.Get<ZalvoMex.Services.Notifications.ISystemPushMessageService>();
                notifications.EnableNotification(false);
                push.NotifyGameUpdateError("g1");
                Assert.Null(notifications.ToastNotifier);

                notifications.Reset();
                push.NotifyGameUpdateError("g1");
                Assert.Equal("g1", notifications.ToastNotifier.Notifier.InnerMessage);
            }
        }

        [Fact]
        public void A_game_start_sends_the_launcher_to_the_tray_only_when_the_setting_says_so_and_the_client_started()
        {
            var gameId = "S" + Guid.NewGuid().ToString("N").Substring(0, 8);
            using (var server = new UpdateServerStandIn(gameId))
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            {
                var client = Path.Combine(program.AddGame(gameId, server.Address, 1), "bin64", "Client.exe");
                var c = program.Start().Container;
                program.SignIn();
                var manager = c.Resolve<IGamePlayManager>();
                var game = c.Resolve<IProgressContextManager>().Get(gameId);
                // Left open by the default setting: the client runs and ends (the game playable again).
                var ended = game.WhenAnyValue(x => x.GameServiceStatus).SkipWhile(s => s != GameServiceStatus.Playing).FirstAsync(s => s == GameServiceStatus.Playable).ToTask();
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.True(ended.Wait(20000));
                Assert.DoesNotContain("Minimize", program.Tray.Calls);

                // To the tray, once the client has started: one that cannot start leaves the
                // launcher as it is, showing the game's error.
                program.Get<AppSetting>().GeneralSetting.StartGameAppBehavior = StartGameAppBehavior.SystemTray;
                // The client replaced by a file that is no program (nor executable), then put back.
                var bytes = File.ReadAllBytes(client);
                File.Delete(client);
                File.WriteAllText(client, "not a program");
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.True(SpinWait.SpinUntil(() => game.GameServiceStatus == GameServiceStatus.Error, 20000));
                Assert.DoesNotContain("Minimize", program.Tray.Calls);
                File.Delete(client);
                File.WriteAllBytes(client, bytes);
                Assert.True(manager.RunGameAsync("user-9", gameId).Wait(20000));
                Assert.True(SpinWait.SpinUntil(() => program.Tray.Calls.Contains("Minimize"), 20000));
            }
        }
    }
}

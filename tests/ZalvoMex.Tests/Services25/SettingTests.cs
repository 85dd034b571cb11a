using System.Globalization;
using System.Linq;
using System.Threading;
using Formula.Agents.Models;
using Formula.Domain;
using NcStsServer;
using Newtonsoft.Json.Linq;
using PurpleAgent;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.ViewModels.Settings;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services25
{
    /// <summary>
    /// Settings through the program's container: a setting changed is kept in file storage; the
    /// notification setting decides whether push messages show.
    /// </summary>
    public class SettingTests
    {
        [Fact]
        public void A_setting_changed_is_read_back_after_a_restart()
        {
            var (defaultCulture, culture) = (CultureInfo.DefaultThreadCurrentUICulture, CultureInfo.CurrentUICulture);
            using (var program = new ProgramStart())
            {
                // The language chosen on the general settings page.
                program.Start();
                new GeneralSettingViewModel(program.Get<AppSettingService>(), program.Get<IAppLanguageController>(), program.Get<AppManager>(), null, null,
                        null, null, program.Get<SelfUpdateContext>())
                    .ChangeLanguageCommand.Execute(AppLanguage.ko_KR);
                Assert.Equal("ko-KR", CultureInfo.DefaultThreadCurrentUICulture.Name);
                Assert.Equal(AppLanguage.ko_KR, program.Start().Get<AppSetting>().GeneralSetting.AppLanguage);
            }

            CultureInfo.DefaultThreadCurrentUICulture = defaultCulture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        [Fact]
        public void An_alarm_switch_on_the_alarm_page_is_told_to_the_talk_tool_through_the_agent()
        {
            using (var sts = new StsServer("token-1", "user-9"))
            using (var program = new ProgramStart(sts: sts))
            using (var agent = new AgentHost(program.Folder))
            {
                agent.Start();
                program.Start();
                program.SignIn();
                new AlarmSettingViewModel(program.Get<AppSettingService>(), null).Setting.UseAlarm = true;
                Assert.True(SpinWait.SpinUntil(() => agent.Received.Any(r => r.Command == "Common"), 10000));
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
        public void A_game_start_sends_the_launcher_to_the_tray_only_when_the_setting_says_so()
        {
            using (var program = new ProgramStart().Start())
            {
                var processor = program.Get<AppSettingProcessor>();
                processor.ProcessStartGameAppBehavior();
                program.Get<AppSetting>().GeneralSetting.StartGameAppBehavior = StartGameAppBehavior.SystemTray;
                processor.ProcessStartGameAppBehavior();
                Assert.Equal(new[] { "Minimize" }, program.Tray.Calls);
            }
        }
    }
}

using Autofac;
using Formula.Domain;
using Xunit;
using ZalvoMex.Services;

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
            using (var program = new ProgramStart())
            {
                program.Run(c => c.Resolve<AppSetting>().GeneralSetting.AppLanguage = AppLanguage.ko_KR);
                program.Run(c => Assert.Equal(AppLanguage.ko_KR, c.Resolve<AppSetting>().GeneralSetting.AppLanguage));
            }
        }

        [Fact]
        public void Notifications_turned_off_show_no_toast_until_reset()
        {
            using (var program = new ProgramStart())
            {
                program.Run(c =>
                {
                    var notifications = (NotificationService)c.Resolve<INotificationService>();
                    var push = c.Resolve<ZalvoMex.Services.Notifications.ISystemPushMessageService>();
                    notifications.EnableNotification(false);
                    push.NotifyGameUpdateError("g1");
                    Assert.Null(notifications.ToastNotifier);

                    notifications.Reset();
                    push.NotifyGameUpdateError("g1");
                    Assert.Equal("g1", notifications.ToastNotifier.Notifier.InnerMessage);
                });
            }
        }
    }
}

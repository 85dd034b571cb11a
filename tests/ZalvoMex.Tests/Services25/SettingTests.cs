using Autofac;
using Formula.Domain;
using Xunit;
using ZalvoMex.Services;

namespace ZalvoMex.Tests.Services25
{
    /// <summary>
    /// App settings through the program's container: a setting changed is kept in file storage.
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
    }
}

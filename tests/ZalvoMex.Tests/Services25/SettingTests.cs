using System;
using System.IO;
using Autofac;
using Formula.Core.Helpers;
using Formula.Domain;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;

namespace ZalvoMex.Tests.Services25
{
    /// <summary>
    /// App settings through the program's container: a setting changed is kept in file storage.
    /// </summary>
    public class SettingTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "set-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _appName = "ZalvoMexSet-" + Guid.NewGuid().ToString("N");

        public SettingTests()
        {
            File.WriteAllText(Path.Combine(_dir, "LauncherAppConfig.json"), "{\"appName\":\"" + _appName + "\",\"appId\":\"app-1\"}");
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
            foreach (var path in new[] { DirectoryHelper.GetLocalAppDataPath(_appName), DirectoryHelper.GetAppDataPath(_appName) })
                if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        [Fact]
        public void A_setting_changed_is_read_back_after_a_restart()
        {
            Run(c => c.Resolve<AppSetting>().GeneralSetting.AppLanguage = AppLanguage.ko_KR);
            Run(c => Assert.Equal(AppLanguage.ko_KR, c.Resolve<AppSetting>().GeneralSetting.AppLanguage));
        }

        private void Run(Action<IContainer> action)
        {
            var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new string[0]);
            using (var start = new AppStart("1.0.0", _dir))
            using (var container = start.Load(options, typeof(SettingTests).Assembly).Build())
                action(container);
        }
    }
}

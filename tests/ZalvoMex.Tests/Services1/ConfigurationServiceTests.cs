using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Formula.Core;
using Formula.Data.Game;
using Formula.Data.Models;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services1
{
    public class ConfigurationServiceTests : IDisposable
    {
        private static readonly ServiceRegion Region = new ServiceRegion { RegionType = ServiceRegionType.GNCTW };
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "svc1-" + Guid.NewGuid().ToString("N"));

        public ConfigurationServiceTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void Shipped_configs_load_into_the_data_models_with_local_endpoints()
        {
            var service = new FileConfigurationService(ProgramLog.Handler, "1.0");

            var launcher = service.LoadLauncherAppConfig(ServiceNetwork.Live, Region);
            Assert.Equal("127.0.0.1", launcher.CliGate.Host);
            Assert.Equal("http://127.0.0.1:6601", launcher.ApiGate.HostWithProtocol);
            Assert.StartsWith("http://127.0.0.1", launcher.LoginWebUri);

            Assert.True(service.UpdateGameConfig(ServiceNetwork.Live, Region, out var games));
            Assert.Equal(GamePods.LM, games.Single().GamePod);
            Assert.Equal("127.0.0.1", games.Single().UpdateServerAddress);
            Assert.True(service.UpdateMenuConfig(Region, out var menu));
            // A menu that does not say otherwise is enabled.
            Assert.All(menu.Menus, x => Assert.True(x.IsEnable));
            Assert.True(service.UpdateModuleConfig(ServiceNetwork.Live, Region, out var modules));
            Assert.Empty(modules);
            Assert.True(service.UpdateBanConfig(Region, out var bans));
            Assert.True(service.UpdateTermsConfig(Region, out var terms));
            Assert.True(service.UpdateImageResourceConfig(Region, out var images));
            Assert.True(service.UpdateLauncherAppConfig(ServiceNetwork.Live, Region, out var updated));
            Assert.Equal(launcher.AppName, updated.AppName);
        }

        [Fact]
        public void Unchanged_file_gives_no_fresh_value_until_forced_or_cleared()
        {
            File.WriteAllText(Path.Combine(_dir, "GameConfig.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'Live', 'gamePods': [ { 'gamePod': 'LM', 'games': [ { 'gameId': 'default' } ] } ] } ] }");
            var service = new FileConfigurationService(ProgramLog.Handler, "1.0", true, _dir);

            Assert.True(service.UpdateGameConfig(ServiceNetwork.Live, Region, out var first));
            Assert.False(service.UpdateGameConfig(ServiceNetwork.Live, Region, out var second));
            Assert.Null(second);
            Assert.True(service.UpdateGameConfig(ServiceNetwork.Live, Region, out _, true));
            service.ClearCache();
            Assert.True(service.UpdateGameConfig(ServiceNetwork.Live, Region, out _));

            // A region's own file takes the place of the default one.
            File.WriteAllText(Path.Combine(_dir, "GameConfig_GNCTW.json"), "{ 'serviceNetworks': [ { 'serviceNetwork': 'Live', 'gamePods': [ { 'gamePod': 'TL', 'games': [ { 'gameId': 'tw' } ] } ] } ] }");
            Assert.True(service.UpdateGameConfig(ServiceNetwork.Live, Region, out var regional));
            Assert.Equal("tw", regional.Single().GameId);
            Assert.True(service.UpdateGameConfig(ServiceNetwork.Live, new ServiceRegion { RegionType = ServiceRegionType.GNCJP }, out var other));
            Assert.Equal("default", other.Single().GameId);
        }

        [Fact]
        public void Missing_config_files_fail()
        {
            var service = new FileConfigurationService(ProgramLog.Handler, "1.0", true, _dir);

            Assert.Throws<FileNotFoundException>(() => service.LoadLauncherAppConfig(ServiceNetwork.Live, Region));
            Assert.False(service.UpdateMenuConfig(Region, out var menu));
            Assert.Null(menu);
            Assert.False(service.UpdateModuleConfig(ServiceNetwork.Live, Region, out var modules));
            Assert.Null(modules);
        }

        [Fact]
        public void App_configuration_saves_reads_with_defaults_and_deletes()
        {
            var defaults = new Dictionary<string, string> { ["Theme"] = "Dark" };
            var service = new AppConfigurationService(defaults, new Lazy<Formula.Services.Log.Handlers.ILogHandler>(() => ProgramLog.Handler), _dir);

            Assert.Equal("Dark", service.Get("Theme"));
            Assert.Null(service.Get("Missing"));
            service.Save("Theme", "Light");
            service.Save("Theme", "Blue");
            Assert.Equal("Blue", new AppConfigurationService(defaults, null, _dir).Get("Theme"));

            service.DeleteConfiguration();
            Assert.False(File.Exists(Path.Combine(_dir, "PurpleDome.config")));
            Assert.Equal("Dark", service.Get("Theme"));
        }
    }
}

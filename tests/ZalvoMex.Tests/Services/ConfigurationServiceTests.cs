using System;
using System.IO;
using System.Linq;
using Formula.Core;
using Formula.Data.Models;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Services
{
    public class ConfigurationServiceTests : IDisposable
    {
        private static readonly ServiceRegion Region = new ServiceRegion { RegionType = ServiceRegionType.GNCTW };
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "svc1-" + Guid.NewGuid().ToString("N"));

        public ConfigurationServiceTests() => Directory.CreateDirectory(_dir);

        public void Dispose() => Directory.Delete(_dir, true);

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
        public void App_configuration_saved_is_read_at_the_next_start_until_deleted()
        {
            using (var program = new ProgramStart())
            {
                var service = program.Start().Get<IAppConfigurationService>();
                service.Save("Theme", "Light");
                service.Save("Theme", "Blue");
                Assert.Equal("Blue", program.Start().Get<IAppConfigurationService>().Get("Theme"));

                service.DeleteConfiguration();
                Assert.False(File.Exists(Path.Combine(program.Folder, "PurpleDome.config")));
                Assert.Null(service.Get("Theme"));
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Formula.Core.Helpers;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform2
{
    /// <summary>
    /// The content service and region settings as the program's container builds them, against a
    /// content server on 127.0.0.1.
    /// </summary>
    public class NcContentServiceTests : IDisposable
    {
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "content-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _appName = "ZalvoMexContent-" + Guid.NewGuid().ToString("N");
        private readonly LocalHttpServer _server;
        private readonly FileStorageService _storage;
        private readonly IContainer _container;

        public NcContentServiceTests()
        {
            _server = new LocalHttpServer(r => r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/DalsaNex/banner?")
                ? (200, "{\"acceptLanguage\":\"en\",\"domAttribute\":{\"jsonData\":\"{\\\"version\\\":3,\\\"frontBannerDatas\\\":[{\\\"landingUri\\\":\\\"a\\\",\\\"isShow\\\":true}]}\"}}")
                : (500, "{}"));
            File.WriteAllText(Path.Combine(_dir, "LauncherAppConfig.json"), new JObject
            {
                ["appName"] = _appName,
                ["appId"] = "app-1",
                ["supportsLanguage"] = new JArray("en_US"),
                ["launcherConfigUriInfo"] = new JObject
                {
                    ["purpleRecommendGameUri"] = new JObject { ["alias"] = "recommend" },
                    ["bannerConfigUriInfo"] = new JObject { ["frontBannerUri"] = new JObject { ["alias"] = "banner" } },
                },
                ["serviceNetworks"] = new JArray(new JObject { ["serviceNetwork"] = "RC", ["apiGate"] = new JObject { ["host"] = _server.BaseUri, ["port"] = _server.Port } })
            }.ToString());
            IFileStorageService storage = null;
            Formula.Data.Launcher.LauncherAppConfig config = null;
            var logHandler = AppRegistrations.CreateLogHandler(() => storage, () => config, () => new LogisService(), () => null, "1.0.0");
            // AppCommandLine caches the first parse process-wide, so this parses through a helper of its own.
            var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new[] { "--service-network", "RC" });
            TimeoutProvider.SetTimeoutSeconds(10);
            var appConfiguration = new AppConfigurationService(null, new Lazy<ILogHandler>(() => logHandler), _dir);
            var fileConfiguration = new FileConfigurationService(logHandler, "1.0.0", configDirectory: _dir);
            config = fileConfiguration.LoadLauncherAppConfig(options.ServiceNetwork, new ServiceRegion());
            _storage = new FileStorageService(logHandler);
            _storage.OpenStorage(config.AppName);
            storage = _storage;
            _container = new ContainerBuilder()
                .RegisterServices(options, logHandler, appConfiguration, fileConfiguration, config, storage, typeof(NcContentServiceTests).Assembly)
                .Build();
        }

        public void Dispose()
        {
            _container.Dispose();
            _storage.Dispose();
            _server.Dispose();
            Directory.Delete(_dir, true);
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName), true);
        }

        [Fact]
        public async Task Contents_are_read_under_the_configured_alias_in_the_region_locale()
        {
            var service = _container.Resolve<INcContentService>();

            var banner = await service.GetFrontBannerConfigAsync();
            Assert.Equal(3, banner.version);
            Assert.True(banner.FrontBanners.Single().IsShow);
            Assert.EndsWith("/banner?lang=en-US", _server.Requests.Last().PathAndQuery);

            // The region settings map the client's locale for this content to another.
            _container.Resolve<IRegionSettingService>().UpdateDictionary(new Dictionary<string, Dictionary<Locale, Locale>>
            {
                ["banner"] = new Dictionary<Locale, Locale> { [Locale.US] = Locale.Japan },
            });
            await service.GetFrontBannerConfigAsync();
            Assert.EndsWith("/banner?lang=ja-JP", _server.Requests.Last().PathAndQuery);

            // A failed request gives no content.
            Assert.Null(await service.GetRecommendGamePodConfigAsync());
            Assert.EndsWith("/recommend?lang=en-US", _server.Requests.Last().PathAndQuery);
        }

        [Fact]
        public void A_game_gets_the_locale_mapped_for_the_client_locale_or_the_clients_own()
        {
            var regions = _container.Resolve<IRegionSettingService>();
            regions.UpdateDictionary(new Dictionary<GamePods, Dictionary<Locale, Locale>>
            {
                [GamePods.LM] = new Dictionary<Locale, Locale> { [Locale.US] = Locale.Taiwan },
                [GamePods.B2] = new Dictionary<Locale, Locale> { [Locale.Korea] = Locale.Japan },
            });

            Assert.Equal(Locale.Taiwan, regions.GetLocale(GamePods.LM));
            Assert.Equal(Locale.US, regions.GetLocale(GamePods.B2));
            Assert.Equal(Locale.US, regions.GetLocale(GamePods.LW));
        }
    }
}

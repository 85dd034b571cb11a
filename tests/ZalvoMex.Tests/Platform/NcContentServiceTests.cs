using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Domain;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Platform
{
    /// <summary>
    /// The content service and region settings as the program's container builds them, against a
    /// content server on 127.0.0.1.
    /// </summary>
    public class NcContentServiceTests : IDisposable
    {
        private readonly LocalHttpServer _server;
        private readonly ProgramStart _start;

        public NcContentServiceTests()
        {
            _server = new LocalHttpServer(r => r.PathAndQuery.StartsWith("/conti-view/v1.0/contents/DalsaNex/banner?")
                ? (200, "{\"acceptLanguage\":\"en\",\"domAttribute\":{\"jsonData\":\"{\\\"version\\\":3,\\\"frontBannerDatas\\\":[{\\\"landingUri\\\":\\\"a\\\",\\\"isShow\\\":true}]}\"}}")
                : (500, "{}"));
            _start = new ProgramStart(new JObject
            {
                ["supportsLanguage"] = new JArray("en_US"),
                ["launcherConfigUriInfo"] = new JObject
                {
                    ["purpleRecommendGameUri"] = new JObject { ["alias"] = "recommend" },
                    ["bannerConfigUriInfo"] = new JObject { ["frontBannerUri"] = new JObject { ["alias"] = "banner" } },
                },
                ["apiGate"] = new JObject { ["host"] = _server.BaseUri, ["port"] = _server.Port },
            }).Start();
        }

        public void Dispose()
        {
            _start.Dispose();
            _server.Dispose();
        }

        [Fact]
        public async Task Contents_are_read_under_the_configured_alias_in_the_region_locale()
        {
            var service = _start.Get<INcContentService>();

            var banner = await service.GetFrontBannerConfigAsync();
            Assert.Equal(3, banner.version);
            Assert.True(banner.FrontBanners.Single().IsShow);
            Assert.EndsWith("/banner?lang=en-US", _server.Requests.Last().PathAndQuery);

            // The region settings map the client's locale for this content to another.
            _start.Get<IRegionSettingService>().UpdateDictionary(new Dictionary<string, Dictionary<Locale, Locale>>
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
            var regions = _start.Get<IRegionSettingService>();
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

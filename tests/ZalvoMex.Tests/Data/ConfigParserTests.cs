using System.Collections.Generic;
using System.Linq;
using Formula.Core;
using Formula.Data.Configs;
using Formula.Data.Game;
using Formula.Data.ImageResource;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Domain;
using Newtonsoft.Json;
using Xunit;

namespace ZalvoMex.Tests.Data
{
    public class ConfigParserTests
    {
        private class ListConfigLogger : IConfigLogger
        {
            public List<string> Messages { get; } = new List<string>();
            public void WriteLog(string message) => Messages.Add(message);
        }

        private const string LauncherJson = @"{
  'appName': 'root', 'title': 'RootTitle', 'thirdPartyWebUri': 'http://127.0.0.1/root',
  'logDHostUri': 'http://127.0.0.1/logd', 'maintenanceServiceUri': 'http://127.0.0.1/root-maint',
  'apiGate': { 'host': 'root-api', 'port': 1 },
  'supportsLanguage': [ 'ko_KR', 'en_US' ],
  'serviceNetworks': [
    { 'serviceNetwork': 'Live', 'cliGate': { 'host': '127.0.0.1', 'port': 443 }, 'appInsightsKey': 'live-key', 'title': 'LiveTitle' },
    { 'serviceNetwork': 'RC', 'appInsightsKey': 'rc-key' }
  ],
  'serviceRegions': [
    { 'serviceRegion': { 'include': [ 'GNCTW', 'GNCHK' ] }, 'maintenanceServiceUri': 'http://127.0.0.1/tw-maint', 'title': 'TwTitle' },
    { 'serviceRegion': { 'exclude': [ 'GNCTW' ] }, 'thirdPartyWebUri': 'http://127.0.0.1/not-tw' },
    { 'serviceRegion': { 'include': [ 'GNCTW' ] }, 'maintenanceServiceUri': 'http://127.0.0.1/later' }
  ]
}";

        [Fact]
        public void Launcher_config_merges_network_over_region_over_root()
        {
            var logger = new ListConfigLogger();
            var config = new LauncherAppConfigParser(ServiceNetwork.Live, ServiceRegionType.GNCTW, logger).Parse(LauncherJson);

            Assert.Equal("127.0.0.1", config.CliGate.Host);
            Assert.Equal(443, config.CliGate.Port);
            Assert.Equal("root-api", config.ApiGate.Host);
            Assert.Equal("live-key", config.AppInsightsKey);
            Assert.Equal("LiveTitle", config.Title);
            // The first matching region entry wins; the exclude entry does not apply to GNCTW.
            Assert.Equal("http://127.0.0.1/tw-maint", config.MaintenanceServiceUri);
            Assert.Equal("http://127.0.0.1/root", config.ThirdPartyWebUri);
            Assert.Equal("http://127.0.0.1/logd", config.LogDHostUri);
            Assert.Equal(new[] { AppLanguage.ko_KR, AppLanguage.en_US }, config.SupportsLanguage.ToArray());
            Assert.NotNull(config.AppSettingEnableInfo);
            Assert.Contains(logger.Messages, m => m.Contains("GNCTW"));
        }

        [Fact]
        public void Launcher_config_applies_exclude_lists_and_other_networks()
        {
            var config = new LauncherAppConfigParser(ServiceNetwork.RC, ServiceRegionType.GNCJP, new ListConfigLogger()).Parse(LauncherJson);

            Assert.Equal("rc-key", config.AppInsightsKey);
            Assert.Null(config.CliGate);
            Assert.Equal("RootTitle", config.Title);
            Assert.Equal("http://127.0.0.1/not-tw", config.ThirdPartyWebUri);
            Assert.Equal("http://127.0.0.1/root-maint", config.MaintenanceServiceUri);
        }

        [Fact]
        public void Launcher_config_without_matching_network_or_region_keeps_root_settings()
        {
            var config = new LauncherAppConfigParser(ServiceNetwork.Sandbox, ServiceRegionType.GNCTW, new ListConfigLogger())
                .Parse("{ 'appName': 'root', 'apiGate': { 'host': '127.0.0.1', 'port': 80 } }");

            Assert.Equal("root", config.AppName);
            Assert.Equal("127.0.0.1", config.ApiGate.Host);
        }

        [Fact]
        public void Game_config_merges_game_pod_network_and_common_levels()
        {
            const string json = @"{
  'appConfigVersion': 'common', 'gameRatingAge': 15, 'downloadFolder': 'Common',
  'gamePodDatas': [ { 'gamePod': 'TL', 'gamePodTitle': 'PodTitle', 'downloadFolder': 'PodData' } ],
  'serviceNetworks': [
    { 'serviceNetwork': 'Live', 'updateServerAddress': '127.0.0.1',
      'gamePods': [ { 'gamePod': 'TL', 'programName': 'Pod', 'games': [
          { 'gameId': 'g1', 'gamePod': 'TL', 'gameDisplayRatingAges': [ 12, 18, 15 ], 'defaultTextLanguage': 'ko_KR', 'defaultVoiceLanguage': 'ko_KR',
            'textLanguages': [ 'ko_KR', 'en_US' ], 'voiceLanguages': [ 'en_US', 'ko_KR', 'en_US' ], 'supportsIntegratedGameLanguages': true },
          { 'gameId': 'g2', 'gamePod': 'TL', 'buildTitle': 'Build2', 'programName': 'Own', 'isVisible': false,
            'textLanguages': [ 'ko_KR' ], 'voiceLanguages': [ 'ko_KR', 'en_US' ], 'supportsIntegratedGameLanguages': true } ] } ] },
    { 'serviceNetwork': 'RC', 'gamePods': [ { 'gamePod': 'LM', 'games': [ { 'gameId': 'rc' } ] } ] }
  ]
}";
            var configs = new GameConfigParser(ServiceNetwork.Live, new ListConfigLogger()).Parse(json);

            Assert.Equal(new[] { "g1", "g2" }, configs.Select(x => x.GameId).ToArray());
            var first = (GameConfig)configs[0];
            var second = (GameConfig)configs[1];
            Assert.Equal(GamePods.TL, first.GamePod);
            Assert.Equal("127.0.0.1", first.UpdateServerAddress);
            Assert.Equal("common", first.AppConfigVersion);
            Assert.Equal("PodData", first.DownloadFolder);
            Assert.Equal("Pod", first.ProgramName);
            Assert.Equal("Own", second.ProgramName);
            Assert.Equal("PodTitle", first.BuildTitle);
            Assert.Equal("Build2", second.BuildTitle);
            Assert.Equal(new[] { 18, 15, 12 }, first.GameDisplayRatingAges);
            Assert.Equal(new[] { 15 }, second.GameDisplayRatingAges);
            Assert.True(first.SupportsIntegratedGameLanguages);
            Assert.False(second.SupportsIntegratedGameLanguages);
            Assert.True(first.IsVisible);
            Assert.False(second.IsVisible);
            Assert.Equal(AccountMarketType.International, first.PlayableAccountMarketType);
            Assert.NotNull(first.Billing);

            Assert.Empty(new GameConfigParser(ServiceNetwork.OP, new ListConfigLogger()).Parse(json));
        }

        [Fact]
        public void Terms_ban_and_image_resource_configs_are_read_from_their_lists()
        {
            var logger = new ListConfigLogger();

            var terms = new TermsConfigParser(logger).Parse("{ 'terms': [ { 'id': 't1', 'type': 'Eula', 'fileName': 'eula.html', 'displayTitle': 'EULA' } ] }");
            Assert.Equal("t1", terms.Single().Id);
            Assert.Equal(TermsType.Eula, terms.Single().Type);
            Assert.Equal("eula.html", terms.Single().FileName);

            var bans = new BanConfigParser(logger).Parse("{ 'bans': [ { 'appGroupCode': 'allgameapps', 'banCodes': [ 3, 7 ] }, { 'appGroupCode': 'LM' } ] }");
            Assert.Equal(new[] { "allgameapps", "LM" }, bans.Select(x => x.AppGroupCode).ToArray());
            Assert.Equal(new[] { 3, 7 }, bans[0].BanCodes);

            var images = new ImageResourceConfigParser(logger).Parse(
                "{ 'images': [ { 'path': 'a.png', 'gamePod': 'LM', 'type': 'Icon' }, { 'path': 'b.png', 'feature': 'Home' } ] }");
            Assert.Equal(new[] { "a.png", "b.png" }, images.Select(x => x.Path).ToArray());
            Assert.Equal(GamePods.LM, images[0].GamePod);
            Assert.Equal(string.Empty, images[0].Feature);
            Assert.Equal("Home", images[1].Feature);
        }

        [Fact]
        public void Malformed_or_empty_config_is_rejected()
        {
            var parser = new TermsConfigParser(new ListConfigLogger());

            Assert.Throws<System.ArgumentException>(() => parser.Parse(""));
            Assert.ThrowsAny<JsonException>(() => parser.Parse("{ 'terms': [ { 'id': "));
            Assert.ThrowsAny<JsonException>(() => parser.Parse("[ 1, 2 ]"));
            Assert.ThrowsAny<JsonException>(() => new LauncherAppConfigParser(ServiceNetwork.Live, ServiceRegionType.GNCTW, new ListConfigLogger())
                .Parse("{ 'serviceNetworks': [ { 'serviceNetwork': 'Live', 'multiAccountMaxCount': 'many' } ] }"));
        }
    }
}

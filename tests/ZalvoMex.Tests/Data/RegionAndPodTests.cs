using System;
using System.Linq;
using Formula.Core.Attributes;
using Formula.Core.Extensions;
using Formula.Data.Extensions;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Localization;
using Xunit;

namespace ZalvoMex.Tests.Data
{
    public class RegionAndPodTests
    {
        [Fact]
        public void Service_region_attributes_give_locale_country_and_company()
        {
            Assert.Equal(Locale.TW, ServiceRegionType.GNCTW.GetLocale());
            Assert.Equal(AppLanguage.ar_AE, ServiceRegionType.GNCQA.GetAttribute<ServiceRegionAttribute>().AppLanguage);
            Assert.Equal(default(Locale), ServiceRegionType.GLOBAL.GetLocale());
            Assert.Equal(default(Locale), ServiceRegionType.MOSCOW.GetLocale());
            Assert.Equal("JP", ServiceRegionType.GNCJP.GetCountryCode());

            Assert.Equal(Locale.TW, ServiceRegionType.GNCMO.GetCompanyLocale());
            Assert.Equal(Locale.NW, ServiceRegionType.GNCUS.GetCompanyLocale());
            Assert.Equal(Locale.KO, ServiceRegionType.GNCJP.GetCompanyLocale());

            Assert.True(ServiceRegionType.ZENDAVO.IsKorea());
            Assert.False(ServiceRegionType.GNCTW.IsKorea());
            Assert.True(ServiceRegionType.GNCAA.IsUSA());

            var selectable = Enum.GetValues(typeof(ServiceRegionType)).Cast<ServiceRegionType>()
                .Where(x => x.GetAttribute<SelectableAttribute>()?.IsSelectable == true);
            Assert.Equal(new[] { ServiceRegionType.ZENDAVO, ServiceRegionType.GNCTW, ServiceRegionType.GNCJP }, selectable.ToArray());
        }

        [Fact]
        public void Defined_game_pods_are_found_by_title()
        {
            var byTitle = GamePodExtensions.GetDefinedGamePodDictionary(x => x.GetAttribute<TitleAttribute>()?.Title);

            var titled = Enum.GetValues(typeof(DefinedGamePod)).Cast<DefinedGamePod>()
                .Where(x => x.GetAttribute<TitleAttribute>() != null).ToList();
            Assert.Equal(titled.Count, byTitle.Count);
            foreach (var pod in titled)
                Assert.Equal(pod, byTitle[pod.GetAttribute<TitleAttribute>().Title].DefinedGamePod);
            Assert.DoesNotContain(byTitle.Values, x => x.DefinedGamePod == DefinedGamePod.SDK);
            Assert.Null(GamePods.SDK.GetAttribute<TitleAttribute>());

            Assert.Equal(new LegacyGamePod("tl"), new LegacyGamePod("TL"));
            Assert.Equal(DefinedGamePod.None, new LegacyGamePod("unknown").DefinedGamePod);
        }
    }
}

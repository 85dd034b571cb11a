using Formula.Domain;
using Xunit;

namespace ZalvoMex.Tests.Core
{
    public class DomainLocaleTests
    {
        [Fact]
        public void A_locale_gives_its_code_and_country_through_its_attributes()
        {
            Assert.Equal("ko-KR", Locale.Korea.GetCode());
            Assert.Equal("ko_KR", Locale.Korea.GetCodeAsUnderscore());
            Assert.Equal("KR", Locale.Korea.GetCountryCode());
            Assert.Equal("KR", Locale.KR.GetCountryCode());
        }

        [Fact]
        public void Language_pack_code_falls_back_to_the_locale_code()
        {
            Assert.Equal("zh-HK", Locale.HongKong.GetLanguagePakCode());
            Assert.Equal("ja-JP", Locale.Japan.GetLanguagePakCode());
            Assert.Equal("all", Locale.All.GetCode());
            Assert.Equal("de-DE", Locale.DE.GetCode());
            Assert.Equal("zh-TW", Locale.TW.GetCode());
        }

        [Fact]
        public void An_app_language_takes_its_codes_from_its_locale()
        {
            Assert.Equal("zh-TW", AppLanguage.zh_TW.GetCode());
            Assert.Equal("en_US", AppLanguage.en_US.GetCodeAsUnderscore());
            Assert.Equal("None", AppLanguage.Unknown.GetCode());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Formula.Attributes;
using Formula.Core.Extensions;

namespace Formula.Domain
{
    /// <summary>
    /// Reads a Locale's codes from its attributes.
    /// </summary>
    public static class LocaleExtension
    {
        /// <summary>
        /// The named members' codes by their region part ("de-DE" under "DE").
        /// </summary>
        private static readonly Dictionary<string, string> CodesByCountry = Enum.GetValues(typeof(Locale)).Cast<Locale>()
            .Select(l => l.GetAttribute<LocaleCodeAttribute>()?.Code).Where(c => c != null && c.Contains('-'))
            .GroupBy(c => c.Substring(c.LastIndexOf('-') + 1)).ToDictionary(g => g.Key, g => g.First());

        /// <summary>
        /// The language-region code, e.g. "ko-KR"; a two-letter member takes the code of the named
        /// member of its country ("DE" gives "de-DE"); null when neither is there.
        /// </summary>
        public static string GetCode(this Locale locale)
        {
            var countryCode = locale.GetAttribute<CountryCodeAttribute>()?.CountryCode;
            return locale.GetAttribute<LocaleCodeAttribute>()?.Code
                ?? (countryCode != null && CodesByCountry.TryGetValue(countryCode, out var code) ? code : null);
        }

        public static string GetCodeAsUnderscore(this Locale locale)
        {
            return locale.GetCode()?.Replace('-', '_');
        }

        /// <summary>
        /// Only some members carry a LanguagePakCode; the others use their LocaleCode.
        /// </summary>
        public static string GetLanguagePakCode(this Locale locale)
        {
            return locale.GetAttribute<LanguagePakCodeAttribute>()?.Code ?? locale.GetCode();
        }

        /// <summary>
        /// The ISO country code: the CountryCode of the two-letter members, otherwise the region
        /// part of the LocaleCode ("ko-KR" gives "KR"); null when neither is there.
        /// </summary>
        public static string GetCountryCode(this Locale locale)
        {
            var countryCode = locale.GetAttribute<CountryCodeAttribute>()?.CountryCode;
            if (countryCode != null)
            {
                return countryCode;
            }

            var code = locale.GetCode();
            var index = code?.LastIndexOf('-') ?? -1;
            return index >= 0 ? code.Substring(index + 1) : null;
        }
    }
}

/*
 * Lists a game's default and available text and voice languages, and its language pak support
 * flags.
 */
using Formula.Domain;

namespace Formula.Data.Game
{
    public class LanguageInfo
    {
        public AppLanguage DefaultTextLanguage { get; set; }

        public AppLanguage DefaultVoiceLanguage { get; set; }

        public AppLanguage[] TextLanguages { get; set; }

        public AppLanguage[] VoiceLanguages { get; set; }
        public bool SupportsIntegratedGameLanguages { get; set; }
        public bool SupportsLanguagePak { get; set; }
        public bool SupportsIntegratedTextLanguagePak { get; set; }

        /// <summary>
        /// The country list is a Locale array, separate from the AppLanguage lists above.
        /// </summary>
        public Locale[] SupportsLanguagePakCountries { get; set; }
    }
}

using System.Globalization;
using System.Resources;
using Formula.Localization;

namespace ZalvoMex.Common
{
    /// <summary>
    /// The launcher's UI strings, read from the localization library's resources.
    /// </summary>
    public static class LocalizationEx
    {
        private static readonly ResourceManager UiStrings =
            new ResourceManager("Formula.Localization.Resources", typeof(LocalizationResourceHelper).Assembly);

        /// <summary>
        /// The string named key in the given language (falling back like any resource lookup); the key itself
        /// when no language has it.
        /// </summary>
        public static string GetUiString(string key, CultureInfo language) => UiStrings.GetString(key, language) ?? key;
    }
}

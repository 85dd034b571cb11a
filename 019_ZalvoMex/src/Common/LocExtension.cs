using System.Globalization;

namespace ZalvoMex.Common
{
    /// <summary>
    /// The language the launcher's UI is shown in.
    /// </summary>
    public static class LocExtension
    {
        public static CultureInfo CurrentPurpleLanguage => CultureInfo.CurrentUICulture;
    }
}

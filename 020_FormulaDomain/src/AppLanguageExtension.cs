/*
 * Extension methods that read the Locale attached to an AppLanguage through its LocaleAttribute
 * and return that Locale's code formats.
 */
using Formula.Core.Extensions;

namespace Formula.Domain
{
	public static class AppLanguageExtension
	{
		public static string GetCode(this AppLanguage appLanguage)
		{
			var gg= appLanguage.GetLocale().GetCode();
			return gg;
		}

		public static string GetCodeAsUnderscore(this AppLanguage appLanguage)
		{
			return appLanguage.GetLocale().GetCodeAsUnderscore();
		}

		public static string GetLanguagePakCode(this AppLanguage appLanguage)
		{
			return appLanguage.GetLocale().GetLanguagePakCode();
		}

		public static Locale GetLocale(this AppLanguage appLanguage)
		{
			// All three code methods go through this lookup, so they share one Locale per
			// language.
			return appLanguage.GetAttribute<LocaleAttribute>().Locale;
		}
	}
}

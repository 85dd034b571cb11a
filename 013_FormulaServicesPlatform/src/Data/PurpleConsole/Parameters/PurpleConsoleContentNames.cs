/*
 * Holds the content key strings, all prefixed lc, that name Purple Console contents such as
 * tooltips, recommended games, banners, ad popups, the launcher domain and terms.
 */
namespace Formula.Services.Platform.Data.PurpleConsole.Parameters
{
    public class PurpleConsoleContentNames
    {
        public const string ContentSpecialToolTip = "lcSpecialTooltip";
        
        public const string ContentSpecialToolTipElratro = "lcSpecialTooltipElratro";

        public const string ContentRecommendGames = "lcRecommendGames";

        public const string ContentTopBanner = "lcTopBanner";

        public const string ContentAdPopup = "lcAdPopup";
        
        public const string ContentLauncherDomain = "lcLauncherDomain";
        
        public const string ContentTerms = "lcTerms";
    }
}

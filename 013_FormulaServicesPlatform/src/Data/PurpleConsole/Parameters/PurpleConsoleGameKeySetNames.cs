/*
 * Holds the key set names sent in key_sets queries; each string equals a JSON property name on
 * GameResponse or BuildResponse, so a rename here has to be repeated there or that property stays
 * null after deserialization.
 */
namespace Formula.Services.Platform.Data.PurpleConsole.Parameters
{
    public class PurpleConsoleGameKeySetNames
    {
        public const string GameOperator = "lcGame";

        public const string GameDeveloper = "lcGameDev";

        public const string GameCustomDeveloper = "lcGameCustomDev";
        
        /// <summary>
        /// From here on the names are build key sets, read by BuildResponse rather than
        /// GameResponse.
        /// </summary>
        public const string GameBuildOperator = "lcGameBuild";
        
        public const string GameBuildDeveloper = "lcGameBuildDev";
        
        public const string GameBuildStateOperator = "lcBuildState";

        public const string GameBuildOpenOperator = "lcBuildOpen";

        public const string GameBuildTooltipOperator = "lcBuildTooltip";

        public const string GameBuildRatingOperator = "lcBuildRating";

        public const string GameBuildCustomDeveloper = "lcCustomDev";
        
        public const string GameSpecialBuilds = "lcGameSpecialBuilds";
    }
}

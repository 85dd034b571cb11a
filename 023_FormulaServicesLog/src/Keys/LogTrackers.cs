/*
 * Five tracker name constants whose values repeat their field names; KeyInfos gathers those names
 * into LogTrackersProperties.
 */
namespace Formula.Services.Log.Keys
{
    public class LogTrackers
    {
        public const string Uncategorized = "Uncategorized";

        public const string GameUpdate = "GameUpdate";

        public const string SelfUpdate = "SelfUpdate";

        public const string Login = "Login";

        public const string Partners = "Partners";
    }
}

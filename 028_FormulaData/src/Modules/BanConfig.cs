using Newtonsoft.Json;

namespace Formula.Data.Modules
{
    /// <summary>
    /// One entry of the "bans" list in BanConfig.json: the ban codes that bar an app group, as a
    /// game's BanCodes do; built from JSON through the constructor, like TermsConfig.
    /// </summary>
    public class BanConfig
    {
        [JsonConstructor]
        public BanConfig(string appGroupCode, int[] banCodes)
        {
            AppGroupCode = appGroupCode;
            BanCodes = banCodes;
        }

        /// <summary>
        /// The app group the entry bars; "allgameapps" stands for every game app.
        /// </summary>
        public string AppGroupCode { get; }

        public int[] BanCodes { get; }
    }
}

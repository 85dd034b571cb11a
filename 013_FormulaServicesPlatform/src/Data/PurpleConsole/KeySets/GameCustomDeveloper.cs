namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Newtonsoft.Json;

    /// <summary>
    /// Game Custom Developer
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.GameBuildDeveloper" />
    public class GameCustomDeveloper
    {
        /// <summary>
        /// Gets or sets the type of the available account market.
        /// </summary>
        /// <value>
        /// The type of the available account market.
        /// </value>
        [JsonProperty("availableAccountMarketType")]
        public string AvailableAccountMarketType { get; set; }

        /// <summary>
        /// Gets or sets the disallow account types.
        /// </summary>
        /// <value>
        /// The disallow account types.
        /// </value>
        [JsonProperty("disallowAccountTypes")]
        public string[] DisallowAccountTypes { get; set; }
    }
}

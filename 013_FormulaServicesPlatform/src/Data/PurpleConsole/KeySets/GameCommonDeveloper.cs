namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Newtonsoft.Json;

    /// <summary>
    /// Game Common Developer
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.GameBuildDeveloper" />
    public class GameCommonDeveloper
    {
        /// <summary>
        /// Gets or sets the exiting delay.
        /// </summary>
        /// <value>
        /// The exiting delay.
        /// </value>
        [JsonProperty("exitingDelay")]
        public int? ExitingDelay { get; set; }

        /// <summary>
        /// Gets or sets the type of the manufacturer. (Do Not Change)
        /// </summary>
        /// <value>
        /// The type of the manufacturer.
        /// </value>
        [JsonProperty("manufacturerType")]
        public string ManufacturerType { get; set; }
    }
}

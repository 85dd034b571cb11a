namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Newtonsoft.Json;

    /// <summary>
    /// Game Special Builds
    /// </summary>
    /// <seealso cref="Formula.Services.Platform.Data.PurpleConsole.KeySets.GameBuildDeveloper" />
    public class GameSpecialBuilds
    {
        /// <summary>
        /// Gets or sets the game ids for google play games testing.
        /// </summary>
        /// <value>The game ids for google play games testing.</value>
        [JsonProperty("gpgGameIds")]
        public string[] GooglePlayGamesGameIds { get; set; }
    }
}

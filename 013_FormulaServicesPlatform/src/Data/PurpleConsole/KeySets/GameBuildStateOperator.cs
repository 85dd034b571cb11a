/*
 * Carries the raw play status string read from the "playStatus" JSON key.
 */
namespace Formula.Services.Platform.Data.PurpleConsole.KeySets
{
    using Formula.Data.Launcher;
    using Newtonsoft.Json;

    public class GameBuildStateOperator
    {
        [JsonProperty("playStatus")]
        public string PlayStatus { get; set; }
    }
}

/*
 * Carries a game's tooltip text and play status as raw strings from gameTooltip and playStatus.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.KeySets
{
    public class GameBuildStateOperator
    {
        [JsonProperty("gameTooltip")]
        public string GameTooltip { get; set; }
        [JsonProperty("playStatus")]
        public string PlayStatus { get; set; }
    }
}

/*
 * Newtonsoft.Json maps the JSON array under key gpgGameIds to this string-array property.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Partners.KeySets {
    public class GameSpecialBuilds {
        [JsonProperty("gpgGameIds")]
        public string[] GooglePlayGamesGameIds { get; set; }
    }
}

/*
 * JSON request with account, game_app_id and streaming fields; UserId is written under the account
 * key.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class StreamingRequest : RequestBase
    {
        [JsonProperty("account")]
        public string UserId { get; set; }

        [JsonProperty("game_app_id")]
        public string GameAppId { get; set; }

        [JsonProperty("streaming")]
        public bool IsStreaming { get; set; }
    }
}

using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// JSON carried by a push message.
    /// </summary>
    public class MapPushMessageInfo
    {
        [JsonProperty("content")]
        public MapPushMessageContent Content { get; set; }
    }
}

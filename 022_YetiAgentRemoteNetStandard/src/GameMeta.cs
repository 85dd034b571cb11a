/*
 * Holds an app id and process id, read and written as the JSON fields appId and processId.
 */
using Newtonsoft.Json;

namespace YetiAgentRemote.NetStandard
{
    public class GameMeta
    {
        [JsonProperty("appId")]
        public string AppId { get; set; }

        [JsonProperty("processId")]
        public int ProcessId { get; set; }
    }
}

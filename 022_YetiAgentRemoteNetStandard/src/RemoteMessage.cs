/*
 * Models the id/data JSON envelope used for requests and parses incoming JSON text back into it.
 */
using Newtonsoft.Json;

namespace YetiAgentRemote.NetStandard
{
    public class RemoteMessage
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("data")]
        public object Data { get; set; }

        public static RemoteMessage Parse(string json) => JsonConvert.DeserializeObject<RemoteMessage>(json);
    }
}

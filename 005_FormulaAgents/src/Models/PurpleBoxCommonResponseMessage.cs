/*
 * Incoming message shape. arg is typed object, so it accepts any JSON value as Newtonsoft.Json
 * produces it.
 */
using Newtonsoft.Json;

namespace Formula.Agents.Models
{
    public class PurpleBoxCommonResponseMessage
    {
        [JsonProperty("cmd")]
        public string Command { get; set; }

        [JsonProperty("callback")]
        public string Callback { get; set; }

        [JsonProperty("arg")] // nullable, not required
        public object Arguments { get; set; }
    }
}

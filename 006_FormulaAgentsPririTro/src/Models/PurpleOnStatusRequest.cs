/*
 * JSON request carrying an AgentStatus under status, plus string value, ui_type and ui_msg fields.
 * Newtonsoft writes the enum as its number by default, e.g. Streaming as 7.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleOnStatusRequest : RequestBase
    {
        [JsonProperty("status")]
        public AgentStatus Status { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }

        [JsonProperty("ui_type")]
        public string UiType { get; set; }

        [JsonProperty("ui_msg")]
        public string UiMessage { get; set; }
    }
}

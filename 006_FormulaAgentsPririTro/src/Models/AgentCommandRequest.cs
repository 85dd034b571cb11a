/*
 * Base agent command, serialized as "cmd" and settable only by subclasses.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class AgentCommandRequest
    {
        [JsonProperty("cmd")]
        public AgentCommandCode Code { get; protected set; }
    }
}

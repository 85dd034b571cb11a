/*
 * Request that carries a single Purple control command read from "cmd".
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleControlRequest : RequestBase
    {
        [JsonProperty("cmd")]
        public PurpleControlType ControlType { get; set; }
    }
}

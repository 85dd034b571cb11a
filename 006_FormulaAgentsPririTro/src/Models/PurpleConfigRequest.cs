/*
 * Request that names, under "cmd", which configuration item is asked for.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleConfigRequest : RequestBase
    {
        [JsonProperty("cmd")]
        public PurpleConfigType ConfigType { get; set; }
    }
}

/*
 * Web link descriptor of type and subtype, with Details written under the JSON name param.
 */
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class PurpleWebParams
    {
        public string Type { get; set; }
        public string SubType { get; set; }

        [JsonProperty("param")]
        public PurpleWebParamDetail Details { get; set; }
    }
}

/*
 * One localized system message, mapping the JSON names systemMessageCode and systemMessageValue to
 * Code and Value.
 */
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimeLocalizationMessage
    {
        [JsonProperty("systemMessageCode")]
        public string Code { get; set; }

        [JsonProperty("systemMessageValue")]
        public string Value { get; set; }
    }
}

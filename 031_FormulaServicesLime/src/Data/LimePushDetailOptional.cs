/*
 * Parsed optional data of a push: locale, system message code and named string parameters, read
 * from systemMessageCode and systemMessageParams.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimePushDetailOptional
    {
        public string Locale { get; set; }

        [JsonProperty("systemMessageCode")]
        public string Code { get; set; }

        [JsonProperty("systemMessageParams")]
        public IDictionary<string, string> Params { get; set; }
    }
}

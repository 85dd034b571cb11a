/*
 * Deserializes a pre-check reply: a result and an action type, each read from a JSON string
 * through TolerantStringEnumConverter, plus a compliance session string.
 */
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class KIdPreCheckResult
    {
        [JsonProperty("result")]
        [JsonConverter(typeof(TolerantStringEnumConverter))]
        public KIdPreCheckResultType Result { get; set; }

        [JsonProperty("compliance_session")]
        public string ComplianceSession { get; set; }

        [JsonProperty("type")]
        [JsonConverter(typeof(TolerantStringEnumConverter))]
        public KIdPreCheckActionType Type { get; set; }
    }
}

/*
 * Approval reply; additional_info is deserialized as the declared SecondaryAuthDetail type.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class SecondaryAuthApproveResult
    {
        [JsonProperty("additional_info")]
        public SecondaryAuthDetail Detail { get; set; }
    }
}

using Newtonsoft.Json;

namespace Formula.Services.ThirdPartySignIn.Data
{
    public class ThirdPartyWebErrorResponse
    {
        [JsonProperty("error")]
        public long ErrorCode { get; set; }

        [JsonProperty("error_msg")]
        public string ErrorMsg { get; set; }
    }
}

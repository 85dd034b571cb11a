using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.ThirdPartySignIn.Data
{
    public class ThirdPartySignInResultResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("encrypted_data")]
        public IList<string> EncryptedData { get; set; }
    }
}

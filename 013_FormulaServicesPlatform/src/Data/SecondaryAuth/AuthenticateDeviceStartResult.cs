/*
 * Reply that opens device authentication, giving a nonce key and the integer signature ids to
 * sign.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class AuthenticateDeviceStartResult
    {
        [JsonProperty("nonce_key")]
        public string NonceKey { get; set; }

        [JsonProperty("signature_ids")]
        public IEnumerable<int> Signatures { get; set; }
    }
}

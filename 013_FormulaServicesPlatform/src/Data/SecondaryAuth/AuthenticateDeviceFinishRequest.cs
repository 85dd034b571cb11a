/*
 * Carries the target app id and a set of signature id/value pairs to finish device authentication.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class AuthenticateDeviceFinishRequest
    {
        [JsonProperty("target_app_id")]
        public string AppId { get; set; }

        public IEnumerable<SignatureRequest> Signatures { get; set; }
    }
}

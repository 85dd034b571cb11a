/*
 * Status reply giving the current auth type and a SecAuthResult status for a session.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class SecondaryAuthStatusResult
    {
        [JsonProperty(PropertyName = "auth_type")]
        public SecondaryAuthType AuthType { get; set; }

        [JsonProperty(PropertyName = "auth_status")]
        public SecAuthResult AuthStatus { get; set; }
    }
}

/*
 * Token login body in which ProviderCode is sent as auth_provider_code and Token as authn_token;
 * Persistent goes out as a string.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class TokenLoginRequest
    {
        [JsonProperty("auth_provider_code")]
        public string ProviderCode { get; set; }
        [JsonProperty("authn_token")]
        public string Token { get; set; }
        [JsonProperty("persistent")]
        public string Persistent { get; set; }
    }
}

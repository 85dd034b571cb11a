/*
 * JSON shape of an OAuth error body; NortaRiaOAuthException deserializes the raw response into it
 * and copies out each field.
 */
namespace Formula.Services.Platform.Exceptions
{
    using Newtonsoft.Json;
    
    public class NcOAuthErrorContext
    {
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("error_description")]
        public string ErrorDescription { get; set; }

        [JsonProperty("error_uri")]
        public string ErrorUri { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }
    }
}

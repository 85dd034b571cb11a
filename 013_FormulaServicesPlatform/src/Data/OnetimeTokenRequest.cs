using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Token request for a one-time (client credential) access token.
    /// </summary>
    public class OnetimeTokenRequest
    {
        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("grant_type")]
        public GrantType Grant { get; set; }
    }
}

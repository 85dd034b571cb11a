using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// OAuth token endpoint answer.
    /// </summary>
    public class NortaRiaOAuthGetTokenResponse
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}

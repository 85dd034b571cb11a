using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// One-time access token issued by the gateway's OAuth endpoint.
    /// </summary>
    public class OnetimeTokenResult
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}

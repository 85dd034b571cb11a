/*
 * Refresh body that sends the session id and secret under session_id and session_secret.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class RefreshSessionRequest
    {
        [JsonProperty("session_id")]
        public string SessionId { get; set; }
        [JsonProperty("session_secret")]
        public string SessionSecret { get; set; }
    }
}

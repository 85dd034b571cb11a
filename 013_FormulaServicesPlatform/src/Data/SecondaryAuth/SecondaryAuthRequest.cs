/*
 * Request body that pairs a session id with optional verification data.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class SecondaryAuthRequest
    {
        /// <summary>
        /// This form leaves Detail null; the cancel, next-method and status requests use it because
        /// they send only the session id.
        /// </summary>
        public SecondaryAuthRequest()
        {
        }

        public SecondaryAuthRequest(string sessionId, SecondaryAuthDetail content)
        {
            SessionId = sessionId;
            Detail = content;
        }

        [JsonProperty("session_id")]
        public string SessionId { get; set; }

        [JsonProperty("verification_data")]
        public SecondaryAuthDetail Detail { get; set; }
    }
}

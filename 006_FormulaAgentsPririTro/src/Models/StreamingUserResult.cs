/*
 * Result returning a user id and game app id under the same JSON keys as StreamingRequest; Code
 * stays 1 from the parameterless base constructor.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class StreamingUserResult : ResultBase<PurpleOnResponseCode>
    {
        public StreamingUserResult(string userId, string appId)
        {
            UserId = userId;
            GameAppId = appId;
        }

        [JsonProperty("account")]
        public string UserId { get; }

        [JsonProperty("game_app_id")]
        public string GameAppId { get; }
    }
}

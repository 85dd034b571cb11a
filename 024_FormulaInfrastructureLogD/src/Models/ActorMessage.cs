/*
 * Carries who acted: a fixed client type of 1, the device ID, and four slots with JSON names. The
 * button-click paths put the country code in String1 and the user ID in String2.
 */
using Newtonsoft.Json;

namespace Formula.Infrastructure.LogD.Models
{
    public class ActorMessage
    {
        public ActorMessage(string deviceId, string countryCode = null, string userId = null)
        {
            ClientType = 1;
            DeviceId = deviceId;
            String1 = countryCode;
            String2 = userId;
        }
        public int ClientType { get; }
        public string DeviceId { get; }

        [JsonProperty("gameCode")]
        public string GameCode { get; set; }
        [JsonProperty("gameAccountId")]
        public string GameAccountId { get; set; }
        [JsonProperty("string1")]
        public string String1 { get; set; }
        [JsonProperty("string2")]
        public string String2 { get; set; }
    }
}

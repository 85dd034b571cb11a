/*
 * Extends SecondaryAuthDetail with a device id and a token, and the token binds to the JSON key
 * value.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceAuthDetail : SecondaryAuthDetail
    {
        [JsonProperty("device_id")]
        public string DeviceId { get; set; }
        [JsonProperty("value")]
        public string Token { get; set; }
    }
}

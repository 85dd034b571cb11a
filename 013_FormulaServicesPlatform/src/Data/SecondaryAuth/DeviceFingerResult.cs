/*
 * Reply to a fingerprint request, giving a device token and a device tag as strings.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceFingerResult
    {
        [JsonProperty(PropertyName = "device_token")]
        public string DeviceToken { get; set; }

        [JsonProperty(PropertyName = "device_tag")]
        public string DeviceTag { get; set; }
    }
}

/*
 * Request body that sends one device fingerprint string under device_fingerprint.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceFingerRequest
    {
        [JsonProperty("device_fingerprint")]
        public string DeviceFingerprint { get; set; }
    }
}

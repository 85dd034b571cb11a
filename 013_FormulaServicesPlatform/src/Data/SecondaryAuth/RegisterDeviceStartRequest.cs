/*
 * Starts device registration with a device type and a backup token sent under the key token.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class RegisterDeviceStartRequest
    {
        [JsonProperty("device_type")]
        public DeviceType DeviceType { get; set; }
        [JsonProperty("token")]
        public string BackupToken { get; set; }
    }
}

/*
 * Completes device registration with the device id, a description and signature id/value pairs.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class RegisterDeviceFinishRequest
    {
        [JsonProperty("device_id")]
        public string DeviceId { get; set; }

        public string Description { get; set; }

        public IEnumerable<SignatureRequest> Signatures { get; set; }
    }
}

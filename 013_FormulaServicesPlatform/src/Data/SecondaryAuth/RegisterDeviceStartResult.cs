/*
 * Reply that opens device registration, giving an initialization vector string, the assigned
 * device id and the signature ids to sign.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class RegisterDeviceStartResult
    {
        [JsonProperty("initialization_vector")]
        public string IV { get; set; }

        [JsonProperty("device_id")]
        public string DeviceId { get; set; }

        [JsonProperty("signature_ids")]
        public IEnumerable<int> Signatures { get; set; }
    }
}

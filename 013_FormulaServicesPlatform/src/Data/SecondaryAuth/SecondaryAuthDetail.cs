/*
 * The base verification payload, carrying only auth_type; DeviceAuthDetail extends it.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class SecondaryAuthDetail
    {
        [JsonProperty("auth_type")]
        public SecondaryAuthType AuthType { get; set; }
    }
}

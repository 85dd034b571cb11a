/*
 * A type/value pair serialized into device_ids; RequestData puts the registry UUID in one of these
 * with the type custom.
 */
using Newtonsoft.Json;

namespace Formula.AppsFlyer.Models
{
    public class DeviceInfo
    {
        public DeviceInfo(string type, string value)
        {
            Type = type;
            Value = value;
        }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }
}

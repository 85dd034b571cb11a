/*
 * Device-authorization result whose defaults mean an authorized device with Success, so new
 * DeviceAuthResult() reports device_auth true.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class DeviceAuthResult : ResultBase<PurpleOnResponseCode>
    {
        public DeviceAuthResult(bool deviceAuth = true, PurpleOnResponseCode code = PurpleOnResponseCode.Success, string message = null) : base(code, message)
        {
            DeviceAuth = deviceAuth;
        }

        [JsonProperty("device_auth")]
        public bool DeviceAuth { get; }
    }
}

/*
 * Base class for the push payloads, holding the receiver read from receiverInfo.
 */
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimePushDetail
    {
        [JsonProperty("receiverInfo")]
        public ReceiverInfo Receiver { get; set; }
    }
}

using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleOn
{
    /// <summary>
    /// Body of the multi-play account signal: the games and their accounts on this device.
    /// </summary>
    public class MultiPlayAccount
    {
        [JsonProperty("data")]
        public MultiPlayGame Data { get; set; }
    }
}

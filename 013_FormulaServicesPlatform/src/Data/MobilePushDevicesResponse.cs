using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Answer of the mobile push device calls; Error is -304 when the call failed.
    /// </summary>
    public class MobilePushDevicesResponse
    {
        [JsonProperty("error")]
        public int Error { get; set; }
    }
}

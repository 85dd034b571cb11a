using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Answer of the maintenance API: Value is an AES-encrypted string.
    /// </summary>
    public class NcMaintenanceResult
    {
        [JsonProperty("value")]
        public string Value { get; set; }
    }
}

using Newtonsoft.Json;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Decrypted maintenance policy of an app.
    /// </summary>
    public class NcPolicyMaintenanceResult
    {
        [JsonProperty("service_status")]
        public PolicyMaintenanceStatus ServiceStatus { get; set; }
    }
}

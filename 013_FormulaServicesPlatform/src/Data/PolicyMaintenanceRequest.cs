using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Body of the maintenance policy query.
    /// </summary>
    public class PolicyMaintenanceRequest
    {
        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("app_config_type")]
        public int AppConfigType { get; set; }

        [JsonProperty("platform_type")]
        public int PlatformType { get; set; }

        [JsonProperty("language_code")]
        public string LanguageCode { get; set; }

        [JsonProperty("check_value")]
        public string CheckValue { get; set; }

        [JsonProperty("is_maintenance_time_required")]
        public int IsMaintenanceTimeRequired { get; set; }
    }
}

using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Body of the mobile push device register, update and unregister calls.
    /// </summary>
    public class MobilePushDevicesRequest
    {
        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("device_token")]
        public string DeviceToken { get; set; }

        [JsonProperty("provider_code")]
        public MobilePushProviderCode ProviderCode { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("time_zone")]
        public string TimeZone { get; set; }

        [JsonProperty("ad_push_enable")]
        public bool? AdPushEnable { get; set; }

        [JsonProperty("night_push_enable")]
        public bool? NightPushEnable { get; set; }
    }
}

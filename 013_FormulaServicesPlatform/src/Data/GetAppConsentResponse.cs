using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class GetAppConsentResponse
    {
        /// <summary>
        /// A missing key deserializes as false.
        /// </summary>
        [JsonProperty("required")]
        public bool Required { get; set; }
        [JsonProperty("country_code")]
        public string CountryCode { get; set; }
    }
}

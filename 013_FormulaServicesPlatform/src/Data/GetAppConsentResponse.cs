using System.Collections.Generic;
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
        /// <summary>
        /// The terms the consent is asked for, by their ids (AppConsentResponse's Terms).
        /// </summary>
        [JsonProperty("terms")]
        public IEnumerable<Contents.TermsConfig> Terms { get; set; }
    }
}

/*
 * Consent response holding a country code, a list of terms, and a required flag that arrives as a
 * string.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives

    using System.Collections.Generic;
    using Newtonsoft.Json;

    #endregion
    
    public class AppConsentResponse
    {
        #region Public Properties
        
        /// <summary>
        /// True only for "true" in any letter case; null, "1" or "yes" all give false.
        /// </summary>
        [JsonIgnore]
        public bool Required => string.Equals(RequiredRaw, bool.TrueString, System.StringComparison.OrdinalIgnoreCase);
        
        [JsonProperty("required")]
        public string RequiredRaw { get; set; }
        
        [JsonProperty("country_code")]
        public string CountryCode { get; set; }
        
        [JsonProperty("terms")]
        public IEnumerable<Terms> Terms { get; set; }
        #endregion
    }
}

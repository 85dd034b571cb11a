/*
 * Binds a user's country lookup, with registered, country_code and user_id all kept as strings;
 * Registered is not parsed as a boolean.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class UserCountryResult
    {
        [JsonProperty(PropertyName = "registered")]
        public string Registered { get; set; }
        [JsonProperty(PropertyName = "country_code")]
        public string CountryCode { get; set; }
        [JsonProperty(PropertyName = "user_id")]
        public string UserId { get; set; }
    }
}

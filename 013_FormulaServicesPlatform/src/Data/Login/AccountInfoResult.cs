/*
 * Binds account details from snake_case JSON: ids, status, market code, center, names and a
 * creation time.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class AccountInfoResult
    {
        [JsonProperty(PropertyName = "user_id")]
        public string UserId { get; set; }
        [JsonProperty(PropertyName = "user_status")]
        public string UserStatus { get; set; }
        /// <summary>
        /// Created is a non-nullable DateTime, so a JSON null fails and an absent key leaves
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "created")]
        public DateTime Created { get; set; }
        [JsonProperty(PropertyName = "user_market_code")]
        public string UserMarketCode { get; set; }
        [JsonProperty(PropertyName = "user_center")]
        public string UserCenter { get; set; }
        [JsonProperty(PropertyName = "login_name")]
        public string LoginName { get; set; }
        [JsonProperty(PropertyName = "user_name")]
        public string UserName { get; set; }
        /// <summary>
        /// The validation state is a string, not a bool, and is not interpreted here.
        /// </summary>
        [JsonProperty(PropertyName = "is_login_name_validated")]
        public string IsLoginNameValidated { get; set; }
    }
}

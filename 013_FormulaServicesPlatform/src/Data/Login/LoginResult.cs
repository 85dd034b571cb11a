/*
 * Holds a login session: id, secret, expiry, account ids and roles bound from snake_case keys,
 * plus account fields without JsonProperty names. LoginNameWithoutWelvelioDomain derives a short
 * name from LoginName on every read.
 */
using System;
using Formula.Domain;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class LoginResult
    {
        [JsonProperty(PropertyName = "login_name")]
        public string LoginName { get; set; }
        [JsonProperty(PropertyName = "session")]
        public string Session { get; set; }
        [JsonProperty(PropertyName = "session_secret")]
        public string SessionSecret { get; set; }
        /// <summary>
        /// ExpireAt is not nullable, so a missing key leaves DateTime.MinValue and a JSON null
        /// fails deserialization.
        /// </summary>
        [JsonProperty(PropertyName = "expire_at")]
        public DateTime ExpireAt { get; set; }
        [JsonProperty(PropertyName = "user_status")]
        public string UserStatus { get; set; }
        [JsonProperty(PropertyName = "location_id")]
        public string LocationId { get; set; }
        [JsonProperty(PropertyName = "access_mask")]
        public string AccessMask { get; set; }
        [JsonProperty(PropertyName = "user_id")]
        public string UserId { get; set; }
        [JsonProperty(PropertyName = "user_center")]
        public string UserCenter { get; set; }
        [JsonProperty(PropertyName = "login_center")]
        public string LoginCenter { get; set; }
        [JsonProperty(PropertyName = "user_name")]
        public string UserName { get; set; }
        [JsonProperty(PropertyName = "portal_name")]
        public string PortalName { get; set; }
        [JsonProperty(PropertyName = "roles")]
        public int[] Roles { get; set; }
        [JsonProperty(PropertyName = "user_credential_code")]
        public string UserCredentialCode { get; set; }
        /// <summary>
        /// From here on, properties have no JsonProperty names, so any JSON binding uses their C#
        /// names under the serializer settings.
        /// </summary>
        public bool IsMigrationRequired { get; set; }
        public string CountryCode { get; set; }
        /// <summary>
        /// Lowercases LoginName first, then removes every occurrence of each listed domain suffix;
        /// a null LoginName gives null. Example: "USER" followed by the third suffix in capitals is
        /// lowercased, only the third Replace matches, and the result is "user". Text with no
        /// listed suffix comes back only lowercased.
        /// </summary>
        public string LoginNameWithoutWelvelioDomain => LoginName?.ToLower()
            .Replace("@welvelio.co.kr", string.Empty)
            .Replace("@lineage.welvelio.co.kr", string.Empty)
            .Replace("@lineage2.welvelio.co.kr", string.Empty)
            .Replace("@welvelio.com.tw", string.Empty)
            .Replace("@priravio.jp", string.Empty);
        public string DisplayAccount { get; set; }
        public int Age { get; set; }
        public int CalendarAge { get; set; }
        public UserProfileState UserProfileState { get; set; }
        public AccountMarketType AccountMarketType { get; set; }
        public System.Collections.Generic.IEnumerable<string> UserCredentialCodes { get; set; }
        public string PurpleNickname { get; set; }
    }
}

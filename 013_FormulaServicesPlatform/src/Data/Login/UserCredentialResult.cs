/*
 * UserCredential describes one credential by its app group code, creation time, display name and
 * code. UserCredentials wraps the user_credentials array of them.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class UserCredential
    {
        [JsonProperty(PropertyName = "app_group_code")]
        public string AppGroupCode { get; set; }
        /// <summary>
        /// Created is not nullable, so a JSON null fails and an absent key leaves
        /// DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "created")]
        public DateTime Created { get; set; }
        [JsonProperty(PropertyName = "display_name")]
        public string DisplayName { get; set; }
        [JsonProperty(PropertyName = "user_credential_code")]
        public string UserCredentialCode { get; set; }
    }

    public class UserCredentials
    {
        [JsonProperty(PropertyName = "user_credentials")]
        public IEnumerable<UserCredential> Credentials { get; set; }
    }
}

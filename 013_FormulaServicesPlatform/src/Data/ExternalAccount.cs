/*
 * Holds one external account read from or written to JSON, each property mapped to a snake_case
 * key through Newtonsoft.Json attributes; the create status enum is also used by the XML-built
 * account type in the Sts namespace.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class ExternalAccount
    {
        [JsonProperty(PropertyName = "auth_provider_code")]
        public string AuthProviderCode { get; set; }
        [JsonProperty(PropertyName = "external_account_key")]
        public string ExternalAccountKey { get; set; }
        [JsonProperty(PropertyName = "external_account_name")]
        public string ExternalAccountName { get; set; }
        [JsonProperty(PropertyName = "external_account_data")]
        public string ExternalAccountData { get; set; }
        [JsonProperty(PropertyName = "external_user_app_key")]
        public string ExternalUserAppKey { get; set; }
        [JsonProperty(PropertyName = "create_status")]
        public ExternalAccountCreateStatus CreateStatus { get; set; }
    }

    /// <summary>
    /// CreateStatus starts at None, the zero value, so JSON without create_status leaves it there.
    /// </summary>
    public enum ExternalAccountCreateStatus
    {
        None = 0,
        Created = 1,
        Linked = 2,
    }
}

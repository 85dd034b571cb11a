/*
 * Reply to an app consent update, read from JSON: the app group, whether it is common, and the
 * consent time.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class UpdateAppConsentResponse
    {
        [JsonProperty("app_group_code")]
        public string AppGroupCode { get; set; }
        [JsonProperty("common_app")]
        public bool CommonApp { get; set; }
        [JsonProperty("consented")]
        public DateTime Consented { get; set; }
    }
}

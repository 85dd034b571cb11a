/*
 * JSON request carrying an app id and an account under app_id and account.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleOnTokenRequest : RequestBase
    {
        [JsonProperty("app_id")]
        public string AppId { get; set; }

        [JsonProperty("account")]
        public string Account { get; set; }
    }
}

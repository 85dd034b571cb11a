/*
 * Request for a login token for one account ("account") and application ("app_id").
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class LoginTokenRequest : RequestBase
    {
        [JsonProperty("account")]
        public string UserId { get; set; }

        [JsonProperty("app_id")]
        public string AppId { get; set; }
    }
}

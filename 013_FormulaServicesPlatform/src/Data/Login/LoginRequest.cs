/*
 * Login body in which Id is sent as login_name and Password as password_hash, exactly as assigned;
 * nothing here hashes it.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Login
{
    public class LoginRequest
    {
        [JsonProperty("login_name")]
        public string Id { get; set; }
        [JsonProperty("password_hash")]
        public string Password { get; set; }
        [JsonProperty("persistent")]
        public string Persistent { get; set; }
    }
}

/*
 * Reply naming the next secondary auth type, a status string and alternative types; Alternatives
 * binds by its own name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class NextAuthenticationResult
    {
        [JsonProperty(PropertyName ="auth_type")]
        public SecondaryAuthType AuthType { get; set; }

        [JsonProperty(PropertyName = "status")]
        public string Status { get; set; }

        public IEnumerable<SecondaryAuthType> Alternatives { get; set; }
    }
}

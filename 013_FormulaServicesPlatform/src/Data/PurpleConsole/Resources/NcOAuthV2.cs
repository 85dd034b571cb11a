/*
 * Pairs an OAuth type name with the client it applies to, read from JSON.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Resources
{
    public class NcOAuthV2
    {
        [JsonProperty("oauthType")]
        public string OAuthTypename { get; set; }
        
        [JsonProperty("client")]
        public NcOAuthAppInfo Client { get; set; }
    }
}

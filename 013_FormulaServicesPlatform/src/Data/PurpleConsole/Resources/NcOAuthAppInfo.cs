/*
 * Holds the id of an OAuth client read from the JSON client object.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.PurpleConsole.Resources
{
    public class NcOAuthAppInfo
    {
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}

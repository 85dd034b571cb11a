/*
 * Maps the JSON reply of a new-post query into a flag, a status text and an id.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class NewArticleResponse
    {
        [JsonProperty("is_new")]
        public bool IsNew { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("id")]
        public string Id { get; set; }
    }
}

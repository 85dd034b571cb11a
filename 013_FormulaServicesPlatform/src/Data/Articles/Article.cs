/*
 * JSON model of one article. The "timestamps" object maps onto TimeInfo, and the other properties
 * map by name.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Articles
{
    public class Article
    {
        public string Id { get; set; }

        [JsonProperty("timestamps")]
        public TimeInfo TimeInfo { get; set; }

        public RootBoard RootBoard { get; set; }
    }
}

/*
 * Top-notice entry. Its JSON "dateTime" object fills TimeInfo, and its "sourceId" gives the
 * article ID.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Articles
{
    public class ContentTopNotice
    {
        [JsonProperty("dateTime")]
        public TimeInfo TimeInfo { get; set; }

        [JsonProperty("sourceId")]
        public string ArticleId { get; set; }
    }
}

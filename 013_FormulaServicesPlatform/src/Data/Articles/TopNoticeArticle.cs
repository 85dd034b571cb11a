/*
 * Groups notice entries with the board they belong to, which comes from the JSON "board" object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Articles
{
    public class TopNoticeArticle
    {
        public IEnumerable<NoticeArticle> NoticeArticles { get; set; }

        [JsonProperty("board")]
        public BoardInfo BoardInfo { get; set; }
    }
}

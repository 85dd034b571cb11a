/*
 * Holds a list of top-notice groups next to a list of articles, as one deserialized result.
 */
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Articles
{
    public class ArticlesInfo
    {
        public IEnumerable<TopNoticeArticle> TopNoticeArticles { get; set; }

        public IEnumerable<Article> Articles { get; set; }
    }
}

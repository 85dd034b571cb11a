/*
 * Wrapper that holds one ContentTopNotice inside a TopNoticeArticle's list.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Articles
{
    public class NoticeArticle
    {
        public ContentTopNotice ContentTopNotice { get; set; }
    }
}

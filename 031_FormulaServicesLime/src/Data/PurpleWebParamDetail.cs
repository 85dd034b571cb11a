/*
 * Parameter block of a web link; LimeMessageDetail fills only GroupUserId and ChannelId and leaves
 * the rest null.
 */
namespace Formula.Services.Lime.Data
{
    public class PurpleWebParamDetail
    {
        public string GroupUserId { get; set; }
        public string ChannelId { get; set; }
        public string ServiceAlias { get; set; }
        public string BoardAlias { get; set; }
        public string ArticleId { get; set; }
    }
}

/*
 * A reply with no content; Load never reads the body.
 */
namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthTokenKeyData : StsMessageBody
    {
        public static ReplyAuthTokenKeyData Load(string originBody)
        {
            return new ReplyAuthTokenKeyData();
        }
    }
}

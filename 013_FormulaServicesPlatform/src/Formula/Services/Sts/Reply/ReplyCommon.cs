/*
 * A reply with no payload; Load returns an empty instance without reading originBody.
 */
namespace Formula.Services.Sts.Reply
{
    public class ReplyCommon : StsMessageBody
    {
        public static ReplyCommon Load(string originBody)
        {
            return new ReplyCommon();
        }
    }
}

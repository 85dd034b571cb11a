/*
 * Generic success reply; Load discards the body text and returns a new empty instance.
 */
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyCommon : StsMessageBody
    {
        public static ReplyCommon Load(string originBody)
        {
            return new ReplyCommon();
        }
    }
}

/*
 * Reply whose body this type does not read; Load ignores the raw text and returns an empty
 * instance.
 */
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply  
{
    public class ReplyAuthTokenKeyData : StsMessageBody
    {
        public static ReplyAuthTokenKeyData Load(string originBody)
        {
            return new ReplyAuthTokenKeyData();
        }
    }
}

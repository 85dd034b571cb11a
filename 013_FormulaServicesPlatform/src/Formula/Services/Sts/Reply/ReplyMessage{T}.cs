/*
 * Typed ReplyMessage whose Body casts the stored object back to T.
 */
namespace Formula.Services.Sts.Reply
{
    public class ReplyMessage<T> : ReplyMessage
    {
        public ReplyMessage(T body, StsStatusCode code) : base(body, code)
        {
        }

        public new T Body => (T)base.Body;
    }
}

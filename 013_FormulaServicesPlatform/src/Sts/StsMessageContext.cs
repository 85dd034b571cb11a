/*
 * Pairs the message type of a sent request with the TaskCompletionSource that receives its
 * ReplyMessage; StsMessage.Load reads MessageType from it when a reply with the same transaction
 * id arrives.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Sts.Reply;
using CompletionSource = System.Threading.Tasks.TaskCompletionSource<Formula.Services.Platform.Sts.Reply.ReplyMessage>;
namespace Formula.Services.Platform.Sts
{
    public class StsMessageContext
    {
        public StsMessageContext(StsMessageType messageType, CompletionSource completionSource)
        {
            MessageType = messageType;
            CompletionSource = completionSource;
        }
        public StsMessageType MessageType { get; }
        public CompletionSource CompletionSource { get; }
    }
}

/*
 * Record of a pending request: StsMessage reads MessageType from it by transaction id to type the
 * reply, and CompletionSource delivers the ReplyMessage to whoever awaits its task.
 */
using System.Threading.Tasks;
using Formula.Services.Sts.Reply;

namespace Formula.Services.Sts
{
    public class StsMessageContext
    {
        public StsMessageContext(StsMessageType messageType, TaskCompletionSource<ReplyMessage> completionSource)
        {
            MessageType = messageType;
            CompletionSource = completionSource;
        }

        public StsMessageType MessageType { get; }
        public TaskCompletionSource<ReplyMessage> CompletionSource { get; }
    }
}

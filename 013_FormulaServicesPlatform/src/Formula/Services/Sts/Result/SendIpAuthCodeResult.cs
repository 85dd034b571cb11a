/*
 * Result of sending an IP auth code; it adds the common reply to the base status and error.
 */
using Formula.Services.Sts.Reply;

namespace Formula.Services.Sts.Result
{
    public class SendIpAuthCodeResult : NPCliGateResult
    {
        public SendIpAuthCodeResult(NPCliGateResultStatus status) : base(status)
        {
        }

        public ReplyCommon Reply { get; set; }
    }
}

/*
 * Result of a send-IP-auth-code call, adding the common success reply to the inherited status and
 * error.
 */
using Formula.Services.Platform.Sts.Reply;
namespace Formula.Services.Platform.Sts.Result
{
    public class SendIpAuthCodeResult : NPCliGateResult
    {
        public SendIpAuthCodeResult(NPCliGateResultStatus status)
            : base(status)
        {
        }
        public ReplyCommon Reply { get; set; }
    }
}

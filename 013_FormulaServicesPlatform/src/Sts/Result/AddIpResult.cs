/*
 * Result of an add-IP call: the inherited status and error plus the common success reply.
 */
using Formula.Services.Platform.Sts.Reply;
namespace Formula.Services.Platform.Sts.Result
{
    public class AddIpResult : NPCliGateResult
    {
        public AddIpResult(NPCliGateResultStatus status)
            : base(status)
        {
        }
        public ReplyCommon Reply { get; set; }
    }
}

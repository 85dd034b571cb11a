/*
 * Result of a secondary-auth verification, pairing the inherited status and error with a common
 * success reply.
 */
using Formula.Services.Platform.Sts.Reply;
namespace Formula.Services.Platform.Sts.Result
{
    public class VerifySecondaryAuthResult : NPCliGateResult
    {
        public VerifySecondaryAuthResult(NPCliGateResultStatus status)
            : base(status)
        {
        }
        public ReplyCommon Reply { get; set; }
    }
}

/*
 * Result of a secondary auth verification; it adds the common reply to the status and error in
 * NPCliGateResult.
 */
using Formula.Services.Sts.Reply;

namespace Formula.Services.Sts.Result
{
    public class VerifySecondaryAuthResult : NPCliGateResult
    {
        public VerifySecondaryAuthResult(NPCliGateResultStatus status) : base(status)
        {
        }
        public ReplyCommon Reply { get; set; }
    }
}

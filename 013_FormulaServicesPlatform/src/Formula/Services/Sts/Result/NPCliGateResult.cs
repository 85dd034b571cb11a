/*
 * Base result for client gate calls: a status set at construction, plus an error reply that stays
 * null unless assigned.
 */
using Formula.Services.Sts.Reply;

namespace Formula.Services.Sts.Result
{
    public class NPCliGateResult
    {
        public NPCliGateResult(NPCliGateResultStatus status)
        {
            Status = status;
        }

        public ReplyCommonError Error { get; set; }

        public NPCliGateResultStatus Status { get; set; }
    }
}

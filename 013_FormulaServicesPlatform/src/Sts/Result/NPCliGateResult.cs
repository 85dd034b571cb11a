/*
 * Base result holding a status set at construction and an optional error reply; Error stays null
 * unless assigned.
 */
using Formula.Services.Platform.Sts.Reply;
namespace Formula.Services.Platform.Sts.Result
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

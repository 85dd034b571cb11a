/*
 * A contract for an agreement outcome: a success flag, an integer error and an agreement-needed
 * flag.
 */
namespace ZalvoMex.Models
{
    public interface IAgreementResult
    {
        bool IsSuccess { get; }

        int Error { get; }

        bool NeedAgreement { get; }
    }
}

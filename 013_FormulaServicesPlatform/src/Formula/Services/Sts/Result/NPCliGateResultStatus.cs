/*
 * OK is 0, Error is 2 and TimeOut follows as 3, so 1 is unnamed.
 */
namespace Formula.Services.Sts.Result
{
    public enum NPCliGateResultStatus
    {
        OK,
        Error = 2,
        TimeOut
    }
}

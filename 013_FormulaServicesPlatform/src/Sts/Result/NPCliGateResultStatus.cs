/*
 * No member has the value 1: OK is zero, Error 2 and TimeOut 3.
 */
namespace Formula.Services.Platform.Sts.Result
{
    public enum NPCliGateResultStatus
    {
        OK = 0,
        Error = 2,
        TimeOut = 3
    }
}

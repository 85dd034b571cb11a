/*
 * Values 1 to 5 run in sequence; Declined and Disposed sit apart at 10000 and 10001.
 */
namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public enum SecAuthResult
    {
        InProgress = 1,
        Failed = 2,
        Succeed = 3,
        Canceled = 4,
        Expired = 5,
        Declined = 10000,
        Disposed = 10001
    }
}

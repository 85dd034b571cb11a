/*
 * Job lifecycle states; None is zero and hence the default value.
 */
namespace Formula.States.Data
{
    public enum JobStatus
    {
        None = 0,
        Pending = 1,
        Working = 2,
        Pause = 3,
        Succeed = 4,
        Cancel = 5,
        Error = 6,
        Fail = 7
    }
}

/*
 * Update task states; None, the zero value, is the default.
 */
namespace ZalvoMex.Models
{
    public enum UpdateTaskStatus
    {
        None,
        Working,
        DisableWorking,
        Error,
    }
}

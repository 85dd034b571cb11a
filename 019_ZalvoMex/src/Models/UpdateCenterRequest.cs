/*
 * Requests to the update center: none, force a start, or cancel.
 */
namespace ZalvoMex.Models
{
    public enum UpdateCenterRequest
    {
        None,
        ForceStart,
        Cancel,
    }
}

/*
 * Whether content loading succeeded, was empty, timed out or failed.
 */
namespace ZalvoMex.Models
{
    public enum NcContentResultCode
    {
        Success,
        NoContent,
        Timeout,
        Error
    }
}

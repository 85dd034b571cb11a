/*
 * The update server connection state: checking, failed or succeeded.
 */
namespace ZalvoMex.Models
{
    public enum UpdateServerConnectStatus
    {
        Checking,
        Failed,
        Success,
    }
}

/*
 * The loading, failure and loaded states of the end-user license agreement.
 */
namespace ZalvoMex.Models
{
    public enum EulaStatus
    {
        Loading,
        GetInfoFailure,
        DownloadFailure,
        ConsentFailure,
        Loaded
    }
}

/*
 * Marks a finished job; KamuseDownloader raises it from its job-completed callback and sets
 * DownloadState to Complete for it.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// DownloadComplete EventArgs
    /// </summary>
    public class DownloadCompleteEventArgs : DownloadEventArgs
    {
        public DownloadCompleteEventArgs()
        {
            DownloadEventType = DownloadEventType.Complete;
        }
    }
}

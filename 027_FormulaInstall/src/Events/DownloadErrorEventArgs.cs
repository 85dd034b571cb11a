/*
 * Error event that wraps a DownloadError and tags itself Error; KamuseDownloader moves its state
 * to Error when raising it.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// DownloadError EventArgs
    /// </summary>
    public class DownloadErrorEventArgs : DownloadEventArgs
    {
        /// <summary>
        /// DownloadError
        /// </summary>
        public DownloadError DownloadError { get; }

        public DownloadErrorEventArgs(DownloadError error)
        {
            DownloadEventType = DownloadEventType.Error;
            DownloadError = error;
        }
    }
}

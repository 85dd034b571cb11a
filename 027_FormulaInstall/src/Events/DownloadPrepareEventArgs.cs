/*
 * Raised when a job is initialized and carries the SDK's total size as a double; KamuseDownloader
 * sets DownloadState to Prepare for it.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// Prepare EventArgs
    /// </summary>
    public class DownloadPrepareEventArgs : DownloadEventArgs
    {
        /// <summary>
        /// Total Download File Size.
        /// </summary>
        public double TotalDownloadSize { get; }
        
        public DownloadPrepareEventArgs(double total)
        {
            DownloadEventType = DownloadEventType.Prepare;
            TotalDownloadSize = total;
        }
    }
}

/*
 * Progress report built from the SDK's received size and percent for the current job.
 * KamuseDownloader sets DownloadState to Progress on each one, and callbacks for other job ids
 * never produce it.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// Download Progress EventArgs
    /// </summary>
    public class DownloadProgressEventArgs : DownloadEventArgs
    {
        /// <summary>
        /// Current Download Size(bytes)
        /// </summary>
        public double CurrentDownloadSize { get; }
        
        /// <summary>
        /// Current Download Progress Percent
        /// </summary>
        public int Percent { get; }

        public DownloadProgressEventArgs(double currentSize , int percent)
        {
            DownloadEventType = DownloadEventType.Progress;
            CurrentDownloadSize = currentSize;
            Percent = percent;
        }
    }
}

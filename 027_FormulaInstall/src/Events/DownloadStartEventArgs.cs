/*
 * Event with no payload, raised once a job has been started; it does not change DownloadState.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// DownloadStart EventArgs
    /// </summary>
    public class DownloadStartEventArgs : DownloadEventArgs
    {
        public DownloadStartEventArgs()
        {
            DownloadEventType = DownloadEventType.Start;
        }
    }
}

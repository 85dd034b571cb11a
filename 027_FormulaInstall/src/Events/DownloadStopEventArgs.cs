/*
 * Event with no payload, raised by both Stop and Pause; the state their caller set is kept.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// Download Stop EventArgs
    /// </summary>
    public class DownloadStopEventArgs : DownloadEventArgs
    {
        public DownloadStopEventArgs()
        {
            DownloadEventType = DownloadEventType.Stop;
        }
    }
}

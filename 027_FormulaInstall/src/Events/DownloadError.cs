/*
 * Error payload carried by DownloadErrorEventArgs. Type holds the SDK error type as an int, or the
 * default 0 when the error has only text.
 */
namespace Formula.Install.Events
{
    /// <summary>
    /// DownloadError class
    /// </summary>
    public class DownloadError
    {
        /// <summary>
        /// Error Type
        /// </summary>
        public int Type { get; }

        /// <summary>
        /// Error Detail
        /// </summary>
        public string Detail { get; }

        public DownloadError(string detail, int type = 0)
        {
            Type = type;
            Detail = detail;
        }
    }
}

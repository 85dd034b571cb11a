namespace Formula.Install.Events
{
    /// <summary>
    /// Download Event Type
    /// </summary>
    public enum DownloadEventType
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Download started
        /// </summary>
        Start,

        /// <summary>
        /// Download progress
        /// </summary>
        Progress,

        /// <summary>
        /// Download error
        /// </summary>
        Error,

        /// <summary>
        /// Prepare for downloading
        /// </summary>
        Prepare,

        /// <summary>
        /// Download stopped
        /// </summary>
        Stop,

        /// <summary>
        /// Download complete
        /// </summary>
        Complete
    }
}

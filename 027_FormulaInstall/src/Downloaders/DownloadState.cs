namespace Formula.Install.Downloaders
{
    /// <summary>
    /// Represents the current status of Download
    /// </summary>
    public enum DownloadState
    {
        /// <summary>
        /// empty
        /// </summary>
        None,
        
        /// <summary>
        /// Start Download
        /// </summary>
        Start,
        
        /// <summary>
        /// Resume Download
        /// </summary>
        Resume,

        /// <summary>
        /// In downloading
        /// </summary>
        Progress,

        /// <summary>
        /// Complete Download
        /// </summary>
        Complete,

        /// <summary>
        /// Error occured
        /// </summary>
        Error,

        /// <summary>
        /// Prepare for downloading 
        /// </summary>
        Prepare,
        
        /// <summary>
        /// Pause Download
        /// </summary>
        Pause,
        
        /// <summary>
        /// Stop Download
        /// </summary>
        Stop
    }
}

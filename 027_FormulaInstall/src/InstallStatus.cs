namespace Formula.Install
{
    /// <summary>
    /// Install State
    /// </summary>
    public enum InstallStatus
    {
        /// <summary>
        /// None
        /// </summary>
        None,
        
        /// <summary>
        /// Download client 
        /// </summary>
        Download,

        /// <summary>
        /// Download error 
        /// </summary>
        DownloadError,

        /// <summary>
        /// Download complete 
        /// </summary>
        DownloadComplete,

        /// <summary>
        /// Install client 
        /// </summary>
        Install,

        /// <summary>
        /// Install client error
        /// </summary>
        InstallError,

        /// <summary>
        /// Install complete
        /// </summary>
        InstallComplete
    }
}

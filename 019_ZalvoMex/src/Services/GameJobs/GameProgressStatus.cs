namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Coarse stage of a game job. Success and Abort are terminal.
    /// </summary>
    public enum GameProgressStatus
    {
        /// <summary>
        /// Start
        /// </summary>
        Start,

        /// <summary>
        /// Waiting
        /// </summary>
        Pending,

        /// <summary>
        /// Preparing
        /// </summary>
        Preparing,

        /// <summary>
        /// Update
        /// </summary>
        Update,

        /// <summary>
        /// Pause
        /// </summary>
        Pause,

        /// <summary>
        /// Success
        /// </summary>
        Success,

        /// <summary>
        /// Abort
        /// </summary>
        Abort,
    }
}

namespace Formula.Install
{
    /// <summary>
    /// GameService Command
    /// </summary>
    public enum GameServiceCommand
    {
        /// <summary>
        /// Start GameService
        /// </summary>
        Start,

        /// <summary>
        /// Cancel GameService
        /// </summary>
        Cancel,

        /// <summary>
        /// Pause GameService
        /// </summary>
        Pause,

        /// <summary>
        /// Resume GameService
        /// </summary>
        Resume,

        /// <summary>
        /// Install client
        /// </summary>
        Install
    }
}

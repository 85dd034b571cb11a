namespace Formula.States.Data
{
    /// <summary>
    /// The parameterless constructor leaves TotalProgress at 0, and it cannot be set afterwards.
    /// </summary>
    public class StateProgress
    {
        #region Constructors

        public StateProgress()
        {
        }

        public StateProgress(string gameId, double totalProgress)
        {
            GameId = gameId;
            TotalProgress = totalProgress;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The progress
        /// </summary>
        public double TotalProgress { get; }

        /// <summary>
        /// The game id of the job
        /// </summary>
        public string GameId { get; set; }

        #endregion
    }
}

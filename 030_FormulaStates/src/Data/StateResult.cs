using Formula.States.Extensions;

namespace Formula.States.Data
{
    /// <summary>
    /// When the task has done, it will call the state to give the result. 
    /// </summary>
    public class StateResult
    {
        #region Constructors

        /// <summary>
        /// Leaves JobStatus at the default value of the enum.
        /// </summary>
        public StateResult()
        {
        }

        public StateResult(string gameId, bool canceled = false)
        {
            GameId = gameId;
            // Only success or cancel are possible here; errors use the other constructor.
            this.JobStatus = canceled ? JobStatus.Cancel : JobStatus.Succeed;
        }

        public StateResult(string gameId, StateJobError error)
        {
            GameId = gameId;
            Error = error;
            // The status is Error even when error is null or Empty, so IsError can be true while
            // HasError is false.
            this.JobStatus = JobStatus.Error;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The status of the result
        /// </summary>
        public JobStatus JobStatus { get; internal set; }

        /// <summary>
        /// The error when the result is error
        /// </summary>
        public StateJobError Error { get; internal set; }

        /// <summary>
        /// Whether it has error
        /// </summary>
        public bool HasError => Error != null && Error != StateJobError.Empty;

        /// <summary>
        /// Check whether the job has been canceled
        /// </summary>
        public bool IsCanceled => JobStatus == JobStatus.Cancel;

        /// <summary>
        /// Check whether the job has been succeed
        /// </summary>
        public bool IsSucceed => JobStatus.IsSucceed();

        /// <summary>
        /// Check whether the job has been error
        /// </summary>
        public bool IsError => JobStatus.IsError();

        /// <summary>
        /// The game id of the job
        /// </summary>
        public string GameId { get; internal set; }

        /// <summary>
        /// Whether handling next job in the pending queue
        /// </summary>
        public bool HandleNextJob { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Changes only the status; any Error already set stays.
        /// </summary>
        internal void SetCanceled()
        {
            this.JobStatus = JobStatus.Cancel;
        }

        #endregion
    }
}

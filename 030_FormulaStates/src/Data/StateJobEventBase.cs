using System;
using Formula.States.Jobs;

namespace Formula.States.Data
{
    /// <summary>
    /// The base event of the job 
    /// </summary>
    public class StateJobEventBase: IStateEvent
    {
        #region Constructors

        /// <summary>
        /// GameId is copied at construction and does not follow later changes on the job.
        /// </summary>
        internal StateJobEventBase(IStateJob stateJob, JobStatus status)
        {
            StateJob = stateJob ?? throw new ArgumentNullException(nameof(stateJob));
            GameId = stateJob.GameId;
            Status = status;
        }

        /// <summary>
        /// Status is a snapshot of the job's status at the moment the event is created.
        /// </summary>
        internal StateJobEventBase(IStateJob stateJob)
        {
            StateJob = stateJob ?? throw new ArgumentNullException(nameof(stateJob));
            GameId = stateJob.GameId;
            Status = stateJob.CurrentStatus;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The status of the job
        /// </summary>
        public JobStatus Status { get; }

        /// <summary>
        /// The game id of the job
        /// </summary>
        public string GameId { get; }

        /// <summary>
        /// The state job
        /// </summary>
        public IStateJob StateJob { get; }

        #endregion
    }
}

using Formula.States.Jobs;

namespace Formula.States.Data
{
    /// <summary>
    /// The event when the job is changing
    /// </summary>
    public class StateJobChangingEvent: StateJobEventBase
    {
        #region Constructors

        /// <summary>
        /// Carries the status being moved to, which can differ from the job's current status.
        /// </summary>
        internal StateJobChangingEvent(IStateJob stateJob, JobStatus status) : base(stateJob, status)
        {
        }

        /// <summary>
        /// Uses the job's current status.
        /// </summary>
        internal StateJobChangingEvent(IStateJob stateJob) : base(stateJob)
        {
        }

        #endregion
    }
}

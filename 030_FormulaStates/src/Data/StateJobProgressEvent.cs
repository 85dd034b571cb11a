using System;
using Formula.States.Jobs;

namespace Formula.States.Data
{
    /// <summary>
    /// The event for the job is in progress
    /// </summary>
    public class StateJobProgressEvent : StateJobEventBase
    {
        #region Constructors

        /// <summary>
        /// A progress event always holds a non-null progress.
        /// </summary>
        internal StateJobProgressEvent(IStateJob stateJob, StateProgress stateProgress): base(stateJob)
        {
            Progress = stateProgress ?? throw new ArgumentNullException(nameof(stateProgress));
        }

        #endregion

        #region Properties

        /// <summary>
        /// The detail of the progress
        /// </summary>
        public StateProgress Progress { get; } 

        #endregion
    }
}

using System;
using Formula.States.Channels;
using Formula.States.Jobs;

namespace Formula.States.Data
{
    /// <summary>
    /// The context of the action in the channel
    /// </summary>
    public class StateJobActionContext
    {
        #region Constructors

        /// <summary>
        /// The job may be null, in which case StateJob is null too.
        /// </summary>
        internal StateJobActionContext(IStateJobChannel stateJobChannel, IWorkableJob workableJob)
        {
            Channel = stateJobChannel ?? throw new ArgumentNullException(nameof(stateJobChannel));
            WorkableJob = workableJob;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The channel for connecting to the job
        /// </summary>
        public IStateJobChannel Channel { get; }

        /// <summary>
        /// The job
        /// </summary>
        public IStateJob StateJob => WorkableJob?.ToStateJob();

        /// <summary>
        /// Holds the internal job; StateJob gives callers its public view.
        /// </summary>
        internal IWorkableJob WorkableJob { get; }

        #endregion
    }
}

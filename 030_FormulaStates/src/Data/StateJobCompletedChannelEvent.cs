/*
 * Job event that also carries a start-next-job flag; its status is the job's current status when
 * built, and the flag stays settable afterwards.
 */
using Formula.States.Jobs;

namespace Formula.States.Data
{
    internal class StateJobCompletedChannelEvent: StateJobEventBase
    {
        #region Constructors

        internal StateJobCompletedChannelEvent(IStateJob stateJob, bool startNextJob) : base(stateJob)
        {
            StartNextJob = startNextJob;
        }

        #endregion

        #region Properties

        public bool StartNextJob { get; set; }


        #endregion
    }
}

/*
 * Wraps an IStateJob in a distinct event type, handing the job unchanged to StateJobEventBase's
 * constructor.
 */
using Formula.States.Jobs;
namespace Formula.States.Data
{
    internal class StateJobCompletedEvent : StateJobEventBase
    {
        #region Constructor
        internal StateJobCompletedEvent(IStateJob stateJob)
            : base(stateJob)
        {
        }
        #endregion
    }
}

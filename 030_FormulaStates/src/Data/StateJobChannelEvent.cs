/*
 * Wraps a job event in a separate event type for publishing; GameId is read from the wrapped event
 * on each access.
 */
namespace Formula.States.Data
{
    internal class StateJobChannelEvent : IStateEvent
    {
        #region Constructors

        internal StateJobChannelEvent(StateJobEventBase stateJobEvent)
        {
            StateJobEvent = stateJobEvent;
        }

        #endregion

        #region Properties

        public StateJobEventBase StateJobEvent { get; }
        public string GameId => StateJobEvent.GameId;
        #endregion
    }
}

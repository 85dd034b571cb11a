/*
 * The non-generic marker groups handlers of any event type; the generic one handles one.
 */
using Formula.States.Data;

namespace Formula.States.Events
{
    public interface IStateEventHandler
    {
    }

    public interface IStateEventHandler<TEvent> : IStateEventHandler
        where TEvent : IStateEvent
    {
        void Handle(TEvent stateEvent);
    }
}

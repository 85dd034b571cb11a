/*
 * Object that registers and removes its own subscriptions on demand.
 */
namespace Formula.States.Events.PubSub
{
    public interface IPubSubStateEventHandler
    {
        void Subscribe();
        void UnSubscribe();
    }
}

/*
 * Hub whose subscriptions are keyed either by an IPubSubStateEventHandler subscriber or by a
 * string event id; both key kinds have matching UnSubscribe overloads, and events go out
 * synchronously through Publish or awaitably through PublishAsync.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Data;

namespace Formula.States.Events.PubSub
{
    public interface IPubSubHub
    {
        void Subscribe<TEvent>(IPubSubStateEventHandler subscriber, Action<TEvent> handler) where TEvent : IStateEvent;
        void UnSubscribe<TEvent>(IPubSubStateEventHandler subscriber, Action<TEvent> handler) where TEvent : IStateEvent;
        void UnSubscribe(IPubSubStateEventHandler subscriber);
        Task PublishAsync<TEvent>(TEvent stateEvent) where TEvent : IStateEvent;
        void Publish<TEvent>(TEvent stateEvent) where TEvent : IStateEvent;
        void Subscribe<TEvent>(string eventId, Action<TEvent> handler) where TEvent : IStateEvent;
        void Subscribe<TEvent>(string eventId, Func<TEvent, Task> handler) where TEvent : IStateEvent;
        void UnSubscribe<TEvent>(string eventId) where TEvent : IStateEvent;
        void UnSubscribe(string eventId);
        void UnSubscribe();
    }
}

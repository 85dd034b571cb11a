/*
 * Thin wrapper over a Hub from the PubSub library that forwards subscribe, unsubscribe and publish
 * calls. Subscriptions are keyed either by a handler object or by a string event id. The
 * unsubscribe overloads remove them per handler, per id and type, per id, or all at once.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Data;
using Formula.States.Events;
using PubSub;

namespace Formula.States.Events.PubSub
{
    public class PubSubHub : IPubSubHub
    {
        #region Properties

        /// <summary>
        /// Each PubSubHub creates its own Hub, so publishers and subscribers reach each other only
        /// through the same instance.
        /// </summary>
        internal Hub Hub { get; } = new Hub();

        #endregion

        #region Methods

        public void Subscribe<TEvent>(IPubSubStateEventHandler subscriber, Action<TEvent> handler) where TEvent : IStateEvent
        {
            Hub.Subscribe(subscriber, handler);
        }

        public void UnSubscribe<TEvent>(IPubSubStateEventHandler subscriber, Action<TEvent> handler) where TEvent : IStateEvent
        {
            Hub.Unsubscribe(subscriber, handler);
        }

        public void UnSubscribe(IPubSubStateEventHandler subscriber)
        {
            Hub.Unsubscribe(subscriber);
        }

        public Task PublishAsync<TEvent>(TEvent stateEvent) where TEvent : IStateEvent
        {
            return Hub.PublishAsync(stateEvent);
        }

        public void Publish<TEvent>(TEvent stateEvent) where TEvent : IStateEvent
        {
            Hub.Publish(stateEvent);
        }

        public void Subscribe<TEvent>(string eventId, Action<TEvent> handler) where TEvent : IStateEvent
        {
            Hub.Subscribe(eventId, handler);
        }

        public void Subscribe<TEvent>(string eventId, Func<TEvent, Task> handler) where TEvent : IStateEvent
        {
            Hub.Subscribe(eventId, handler);
        }

        public void UnSubscribe<TEvent>(string eventId) where TEvent : IStateEvent 
        {
            // The cast to Action<TEvent> only selects the generic Unsubscribe overload so that
            // TEvent reaches the hub; no specific handler is named.
            Hub.Unsubscribe(eventId, (Action<TEvent>) null);

        }

        public void UnSubscribe(string eventId)
        {
            Hub.Unsubscribe(eventId);
        }

        public void UnSubscribe()
        {
            Hub.Unsubscribe();
        }

        #endregion
    }
}

/*
 * Adapts a pub/sub hub to the job event bus interface. The constructor subscribes every handler
 * passed in. Publishing goes through to the hub, and each subscription is registered by event id,
 * wrapped with an optional predicate through FilterBy. Dispose calls the hub's parameterless
 * unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Extensions;

namespace Formula.States.Events.PubSub
{
    public sealed class PubSubEventBus: IStateJobEventBus, IDisposable
    {
        #region Fields

        private readonly IPubSubHub _pubSubHub;

        #endregion

        #region Constructors

        public PubSubEventBus(IPubSubHub pubSubHub, IEnumerable<IPubSubStateEventHandler> eventHandlers = null)
        {
            _pubSubHub = pubSubHub ?? throw new ArgumentNullException(nameof(pubSubHub));

            // A null sequence just means no handlers; each handler subscribes itself on whatever
            // hub it was built with.
            if (eventHandlers != null)
            {
                foreach (var e in eventHandlers)
                {
                    e.Subscribe();
                }
            }
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            UnSubscribeAll();
        }

        public Task PublishAsync<TEvent>(TEvent jobEvent) where TEvent : IStateEvent
        {
            // The returned task completes once the hub's publish task has finished, whatever its
            // outcome. ContinueWith runs on success, fault or cancellation and always sets true,
            // so callers never see a publish exception. RunContinuationsAsynchronously keeps
            // awaiting code from running inline on the thread that sets the result.
            var tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _pubSubHub.PublishAsync(jobEvent).ContinueWith(_ => { tcs.SetResult(true);  },
                                                           CancellationToken.None,
                                                           TaskContinuationOptions.RunContinuationsAsynchronously,
                                                           TaskScheduler.Current);
            return tcs.Task;
        }

        public void Subscribe<TEvent>(string eventId, Action<TEvent> handler, Predicate<TEvent> predicate = null) where TEvent : IStateEvent
        {
            _pubSubHub.Subscribe(eventId, handler.FilterBy(predicate));
        }

        public void Subscribe<TEvent>(string eventId, Func<TEvent, Task> handler, Predicate<TEvent> predicate = null) where TEvent : IStateEvent
        {
            _pubSubHub.Subscribe(eventId, handler.FilterBy(predicate));
        }

        public void Subscribe<TEvent>(string eventId, Func<TEvent, CancellationToken, Task> handler, Predicate<TEvent> predicate = null) where TEvent : IStateEvent
        {
            // The token-taking handler is adapted to the hub's one-argument form by passing
            // CancellationToken.None, so these handlers never get a cancellable token. The
            // FilterBy wrapper is built again on each event, because it sits inside the lambda.
            _pubSubHub.Subscribe(eventId, (TEvent e) => handler.FilterBy(predicate)(e, CancellationToken.None));
        }

        public void UnSubscribe<TEvent>(string eventId) where TEvent : IStateEvent
        {
            _pubSubHub.UnSubscribe<TEvent>(eventId);
        }

        public void UnSubscribe(string eventId)
        {
            _pubSubHub.UnSubscribe(eventId);
        }

        public void UnSubscribeAll()
        {
            _pubSubHub.UnSubscribe();
        }

        #endregion
    }
}

/*
 * Disposable event bus for job events: handlers subscribe under an event id in synchronous, async
 * or cancellable async form, with an optional predicate, and are removed by event type and id, by
 * id alone, or all at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Formula.States.Data;

namespace Formula.States.Events
{
    public interface IStateJobEventBus : IDisposable
    {
        Task PublishAsync<TEvent>(TEvent jobEvent) where TEvent : IStateEvent;
        void Subscribe<TEvent>(string eventId, Action<TEvent> handler, Predicate<TEvent> predicate = null) where TEvent : IStateEvent;
        void Subscribe<TEvent>(string eventId, Func<TEvent, Task> handler, Predicate<TEvent> predicate = null) where TEvent : IStateEvent;
        void Subscribe<TEvent>(string eventId, Func<TEvent, CancellationToken, Task> handler, Predicate<TEvent> predicate = null) where TEvent : IStateEvent;
        void UnSubscribe<TEvent>(string eventId) where TEvent : IStateEvent;
        void UnSubscribe(string eventId);
        void UnSubscribeAll();
    }
}

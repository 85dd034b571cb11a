/*
 * Keeps a thread-safe registry of handlers keyed by string and lets subclasses pass one call to
 * every registered handler, with an optional filter. Each key holds at most one handler, and any
 * thread may add or remove handlers while events are being delivered.
 */
using System;
using System.Collections.Concurrent;

namespace Formula.Agents.Managers
{
    public abstract class EventHandlerManagerBase<T> : IEventHandlerManager<T>
    {
        public bool AddHandler(string key, T handler)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }

            // Returns false and keeps the first handler when the key is already taken; it never
            // replaces the existing entry.
            return _handlers.TryAdd(key, handler);
        }

        public void RemoveHandler(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new ArgumentNullException(nameof(key));
            }

            // Removing a key that is not present does nothing and does not throw.
            _handlers.TryRemove(key, out _);
        }

        public void RemoveHandlerAll()
        {
            _handlers.Clear();
        }

        protected void InvokeEventHandler(Action<T> action, Func<T, bool> canHandle = null)
        {
            // ConcurrentDictionary.Values returns a snapshot, so a handler added or removed during
            // this loop does not change the current pass.
            foreach (var handler in _handlers.Values)
            {
                // A null filter means every registered handler receives the call.
                if (canHandle == null || canHandle(handler))
                {
                    action(handler);
                }
            }
        }
        private readonly ConcurrentDictionary<string, T> _handlers = new ConcurrentDictionary<string, T>();
    }
}

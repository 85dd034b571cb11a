using System;
using System.Collections.Concurrent;

namespace Formula.Agents.Handlers
{
    /// <summary>
    ///  An abstract class that encapsulates a generic handler collection for events
    /// </summary>
    public abstract class EventHandlerManagerBase<T>
    {
        /// <summary>
        /// Handler collection
        /// </summary>
        private readonly ConcurrentDictionary<string, T> _handlers = new ConcurrentDictionary<string, T>();

        /// <summary>
        /// Adds a new handler to the collection
        /// </summary>
        /// <param name="handler">Handler implementing the member interface</param>
        public void AddHandler(T handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }
            // The key is the handler's runtime type name, so at most one handler per concrete type
            // is kept; a second handler of the same type is silently ignored and the first stays.
            _handlers.TryAdd(handler.GetType().ToString(), handler);
        }

        /// <summary>
        /// Removes a handler being managed by the collection
        /// </summary>
        /// <param name="handler">Handler implementing the member interface</param>
        public void RemoveHandler(T handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }
            // Removal goes by type name, not by instance, so passing any handler of the same type
            // removes the stored one; a type not present is ignored.
            _handlers.TryRemove(handler.GetType().ToString(), out T dropped);
        }

        /// <summary>
        /// Removes all handlers in the collection
        /// </summary>
        public void RemoveHandlerAll()
        {
            _handlers.Clear();
        }

        /// <summary>
        /// Iterates through the collection and invokes the handler
        /// </summary>
        /// <param name="action">Action to be invoked by the handler</param>
        /// <param name="canHandle">Optional check that will be evaluated before invoking an action on the handler</param>
        protected void InvokeEventHandler(Action<T> action, Func<T, bool> canHandle = null)
        {
            // Values is a snapshot, so handlers added or removed during the loop do not affect
            // this pass.
            foreach (var value in _handlers.Values)
            {
                // With no check given, every handler is invoked.
                if (canHandle == null || canHandle.Invoke(value))
                {
                    action.Invoke(value);
                }
            }
        }
    }
}

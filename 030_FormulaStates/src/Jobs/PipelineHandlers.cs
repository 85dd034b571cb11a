/*
 * Holds an optional error callback and an array of event handlers that is replaced, never changed
 * in place, so readers can enumerate it without locking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Formula.States.Events;

namespace Formula.States.Jobs
{
    internal sealed class PipelineHandlers
    {
        private IStateEventHandler[] _eventHandlers = Array.Empty<IStateEventHandler>();

        public Action<StateChannelException>? ErrorHandler { get; set; }

        /// <summary>
        /// Returns the array currently published, which later adds or clears swap out rather than
        /// modify.
        /// </summary>
        public IReadOnlyList<IStateEventHandler> EventHandlers => Volatile.Read(ref _eventHandlers);

        public void AddEventHandlers(IEnumerable<IStateEventHandler?> eventHandlers)
        {
            if (eventHandlers is null)
            {
                throw new ArgumentNullException(nameof(eventHandlers));
            }

            // Drops null entries and appends the rest to a new array, leaving arrays already
            // handed to readers unchanged.
            Volatile.Write(
                ref _eventHandlers,
                _eventHandlers.Concat(eventHandlers.Where((x => x is not null))).ToArray());
        }

        public void ClearEventHandlers() => Volatile.Write(ref _eventHandlers, Array.Empty<IStateEventHandler>());
    }
}

/*
 * Pairs the channel and event bus a job works with. Both are required, so a null for either throws
 * ArgumentNullException, and neither can change afterwards.
 */
using System;
using Formula.States.Channels;
using Formula.States.Events;

namespace Formula.States.Data
{
    public class StateJobContext
    {
        #region Constructors

        internal StateJobContext(IWorkableChannel channel,
                                 IStateJobEventBus eventBus)
        {
            Channel = channel ?? throw new ArgumentNullException(nameof(channel));
            EventBus = eventBus ?? throw new ArgumentNullException(nameof(eventBus));
        }

        #endregion

        #region Properties

        internal IWorkableChannel Channel { get; }
        internal IStateJobEventBus EventBus { get; }

        #endregion
    }
}

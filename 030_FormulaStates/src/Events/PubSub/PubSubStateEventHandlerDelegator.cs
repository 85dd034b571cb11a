/*
 * Binds one IStateEventHandler<TEvent> to a hub, with this delegator as the subscriber key and the
 * handler's Handle method as the callback. UnSubscribe builds a fresh delegate for the same target
 * and method, which compares equal to the one given at Subscribe.
 */
using System;
using Formula.States.Data;
using PubSub;

namespace Formula.States.Events.PubSub
{
    internal class PubSubStateEventHandlerDelegator<TEvent>: IPubSubStateEventHandler
        where TEvent: IStateEvent
    {
        #region Fields

        private readonly IPubSubHub _pubSubHub;
        private readonly IStateEventHandler<TEvent> _handler;

        #endregion

        #region Constructors

        public PubSubStateEventHandlerDelegator(IPubSubHub pubSubHub, IStateEventHandler<TEvent> handler)
        {
            _pubSubHub = pubSubHub ?? throw new ArgumentNullException(nameof(pubSubHub));
            _handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        #endregion

        #region Methods

        public void Subscribe()
        {
            _pubSubHub.Subscribe<TEvent>(this, _handler.Handle);
        }

        public void UnSubscribe()
        {
            _pubSubHub.UnSubscribe<TEvent>(this, _handler.Handle);
        }

        #endregion
    }
}

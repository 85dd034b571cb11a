/*
 * Lets a subclass handle several event types by implementing IStateEventHandler<T> once per type.
 * At construction, reflection finds each closed form of that interface on the runtime type. It
 * creates one delegator per event type, bound to the given hub and to this instance. Subscribe and
 * UnSubscribe then loop over those delegators, and with no such interface the list is empty and
 * both do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Events.PubSub;
using PubSub;

namespace Formula.States.Events.PubSub
{
    public abstract class PubSubStateEventHandlerBase: IPubSubStateEventHandler
    {
        #region Fields

        private readonly IList<IPubSubStateEventHandler> _implementedHandlers = new List<IPubSubStateEventHandler>();

        #endregion

        #region Constructors

        protected PubSubStateEventHandlerBase(IPubSubHub pubSubHub)
        {
            if (pubSubHub == null)
            {
                throw new ArgumentNullException(nameof(pubSubHub));
            }

            var eventHandlerType = typeof(IStateEventHandler<>);
            // GetType() returns the most derived type, so interfaces declared by subclasses are
            // found even though this runs in the base constructor.
            var findTypes = GetType().GetInterfaces().Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == eventHandlerType);
            foreach (var findType in findTypes)
            {
                var eventType = findType.GetGenericArguments().FirstOrDefault();
                var delegatorTypeTemplate = typeof (PubSubStateEventHandlerDelegator<>);
                var delegatorType = delegatorTypeTemplate.MakeGenericType(eventType);

                // Passing this as the handler works because the matched interface is
                // IStateEventHandler<eventType>, the delegator constructor's parameter type. The
                // hub is passed first to match the constructor's argument order.
                _implementedHandlers.Add((IPubSubStateEventHandler) Activator.CreateInstance(delegatorType, new object[]
                                                                                                       {
                                                                                                            pubSubHub,
                                                                                                            this   
                                                                                                       }));
            }

        }

        #endregion

        #region Methods

        public void Subscribe()
        {
            foreach (var implementedHandler in _implementedHandlers)
            {
                implementedHandler.Subscribe();
            }
        }

        public void UnSubscribe()
        {
            foreach (var implementedHandler in _implementedHandlers)
            {
                implementedHandler.UnSubscribe();
            }
        }

        #endregion
    }
}

/*
 * Holds the settings for one channel: its concrete channel type, the processor types tied to it, a
 * status that starts as Working, and the handler, error callback and event bus filled in after
 * construction. Instances come only from the two Create factories. The generic one records types
 * alone, while the internal one copies the id of an existing channel and pulls an event bus from
 * the configuration's service factory. The handler is attached later through SetHandler.
 */
using System;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Extensions;
using Formula.States.Jobs;

namespace Formula.States.Channels
{
    public class ChannelConfiguration
    {
        #region Constructors

        /// <summary>
        /// Private, so every instance goes through a Create factory, and each one starts in the
        /// Working status.
        /// </summary>
        private ChannelConfiguration(Type channelType, params Type[] types)
        {
            ChannelStatus = ChannelStatus.Working;
            ChannelType = channelType;
            ProcessorTypes = types;
        }

        #endregion

        #region Properties

        public string ChannelId { get; set; }
        public Type ChannelType { get; }
        public ChannelStatus ChannelStatus { get; set; }

        public IStateJobChannelHandler Handler { get; private set; }

        internal Action<StateChannelException> ErrorHandler { get; set; }

        internal IStateJobEventBus EventBus { get; set; }

        public Type[] ProcessorTypes { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Records only the channel type and processor types; ChannelId, ErrorHandler, EventBus and
        /// Handler stay null until set.
        /// </summary>
        public static ChannelConfiguration Create<TChannel>(params Type[] processorTypes) where TChannel : IWorkableChannel, new()
        {
            return new ChannelConfiguration(typeof(TChannel), processorTypes);
        }

        /// <summary>
        /// Configuration for a channel made by the generic pipeline: the channel keeps its own id,
        /// and its bus comes from the pipeline's factory.
        /// </summary>
        internal static ChannelConfiguration Create(IWorkableChannel channel, StateConfiguration configuration)
        {
            // No processor types are passed here, so the params parameter gets an empty array
            // rather than null for ProcessorTypes.
            return new ChannelConfiguration(channel.GetType())
            {
                ChannelId = channel.ChannelId,
                ErrorHandler = configuration.ErrorHandler,
                EventBus = configuration.ServiceFactory.GetInstance<IStateJobEventBus>()
            };
        }

        public void SetHandler(IStateJobChannelHandler handler)
        {
            Handler = handler;
        }

        #endregion

    }
}

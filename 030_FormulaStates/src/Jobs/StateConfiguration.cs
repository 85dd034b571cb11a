/*
 * Collects pipeline settings and turns channel registrations into initialized channels.
 * StateConfiguration holds the error handler, the list of registrations (a channel factory plus
 * processor types) and the service factory used to build instances. StateJobPipelineConfiguration
 * is the fluent surface that appends to that list. Registration is deferred: each stored factory
 * reads InnerConfig.ServiceFactory only when CreateChannels runs, so WithFactory also affects
 * channels registered before it.
 */
namespace Formula.States.Jobs
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.Linq;
    using Channels;
    using Extensions;

    public class StateConfiguration
    {
        private IList<(Func<IWorkableChannel> channelFactory, Type[] processorType)> _channels;

        internal StateConfiguration()
        {
            // Unless WithFactory replaces it, instances are created by type through
            // Activator.CreateInstance.
            ServiceFactory = new ServiceFactory(Activator.CreateInstance);
        }

        internal Action<StateChannelException> ErrorHandler { get; set; }
        /// <summary>
        /// The list is created lazily on first read, so registrations can be added without
        /// assigning it first.
        /// </summary>
        internal IList<(Func<IWorkableChannel> channelFactory, Type[] processorType)> Channels { get => _channels ?? (_channels = new List<(Func<IWorkableChannel> channelFactory, Type[] processorType)>()); set => _channels = value; }
        internal ServiceFactory ServiceFactory { get; set; }
    }

    public class StateJobPipelineConfiguration<TProgress, TResult>
        where TProgress : Data.StateProgress
        where TResult : Data.StateResult
    {
        internal StateConfiguration InnerConfig { get; } = new StateConfiguration();

        public StateJobPipelineConfiguration<TProgress, TResult> RegisterChannel<TChannel>(params Type[] types)
            where TChannel : IWorkableChannel, new()
        {
            RegisterChannel(ChannelFactory<TChannel>(), types);

            return this;
        }

        public StateJobPipelineConfiguration<TProgress, TResult> RegisterChannel<TChannel>(Action<TChannel> channelInitializer, params Type[] types)
            where TChannel : IWorkableChannel, new()
        {
            if (channelInitializer == null)
            {
                throw new ArgumentNullException(nameof(channelInitializer));
            }

            RegisterChannel(ChannelFactory(channelInitializer), types);

            return this;
        }

        private void RegisterChannel(Func<IWorkableChannel> valueFactory, params Type[] types)
        {
            if (valueFactory == null)
            {
                throw new ArgumentNullException(nameof(valueFactory));
            }

            // Types are stored as given, and the array later becomes the channel's dictionary key.
            InnerConfig.Channels.Add((valueFactory, types));
        }

        private Func<IWorkableChannel> ChannelFactory<TChannel>(Action<TChannel> channelInitializer = null)
            where TChannel : IWorkableChannel, new()
        {
            return () =>
            {
                // The service factory is read when the lambda runs, not when the channel is
                // registered.
                var channel = InnerConfig.ServiceFactory.GetInstance<TChannel>();

                channelInitializer?.Invoke(channel);

                return channel;
            };
        }

        /// <summary>
        /// Channels are built and initialized here, one per registration. Keys are Type[]
        /// instances, and arrays compare by reference, so two registrations with identical type
        /// lists stay separate entries. An explicitly passed null array fails, because dictionary
        /// keys cannot be null.
        /// </summary>
        internal ConcurrentDictionary<Type[], IWorkableChannel> CreateChannels()
        {
            return new ConcurrentDictionary<Type[], IWorkableChannel>(
                InnerConfig.Channels
                    .Select(channelConfig => new { channel = CreateChannel(channelConfig), channelConfig })
                    .Select(c => (c.channel, c.channelConfig.processorType))
                    .ToDictionary(x => x.processorType, x => x.channel)
                );
        }

        private IWorkableChannel CreateChannel((Func<IWorkableChannel> channelFactory, Type[] processorType) channelConfig)
        {
            var channel = channelConfig.channelFactory();

            //Initialize
            channel.Initialize(ChannelConfiguration.Create(channel, InnerConfig));

            return channel;
        }

        public StateJobPipelineConfiguration<TProgress, TResult> WithErrorHandler(Action<StateChannelException> errorHandler)
        {
            // Null is accepted and leaves no error handler set.
            InnerConfig.ErrorHandler = errorHandler;

            return this;
        }

        public StateJobPipelineConfiguration<TProgress, TResult> WithFactory(ServiceFactory serviceFactory)
        {
            InnerConfig.ServiceFactory = serviceFactory ?? throw new ArgumentNullException(nameof(serviceFactory));

            return this;
        }
    }
}

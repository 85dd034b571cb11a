/*
 * Coordinates a set of channels, each serving a list of processor types. The constructor runs the
 * caller's configure callback, builds and initializes the registered channels, and resolves the
 * event bus from the configured service factory. A job is found by asking each channel whether it
 * holds the game id. A channel is found either by processor type, through its key array, or by its
 * id. Start and stop run across all channels concurrently, and Dispose unsubscribes, disposes the
 * bus and clears the channel map.
 */
namespace Formula.States.Jobs
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading.Tasks;
    using System.Linq;
    using Channels;
    using Configuration;
    using Data;
    using Events;
    using Extensions;

    public class StateJobPipeline<TProgress, TResult> : IStateJobPipeline<TProgress, TResult>
        where TProgress : StateProgress
        where TResult : StateResult
    {
        /// <summary>
        /// Both Subscribe overloads register under this one id, and Dispose unsubscribes that same
        /// id.
        /// </summary>
        private const string SubscriptionId = "StateJobPipeline";

        private readonly StateConfiguration _configuration;

        public StateJobPipeline(Action<StateJobPipelineConfiguration<TProgress, TResult>> configure = null)
        {
            var configuration = new StateJobPipelineConfiguration<TProgress, TResult>();

            configure?.Invoke(configuration);

            // Channels are created from the configuration object's own InnerConfig before that
            // config is stored in _configuration.
            Channels = configuration.CreateChannels();

            _configuration = configuration.InnerConfig;

            EventBus = _configuration.ServiceFactory.GetInstance<IStateJobEventBus>();

        }

        internal ConcurrentDictionary<Type[], IWorkableChannel> Channels { get; }
        protected IStateJobEventBus EventBus { get; }

        public void AddChannel(IWorkableChannel channel, params Type[] types)
        {
            if (channel == null)
            {
                throw new ArgumentNullException(nameof(channel));
            }

            //Initialize
            channel.Initialize(ChannelConfiguration.Create(channel, _configuration));

            //Add to Pipeline
            Channels.TryAdd(types, channel);
        }

        public StateJobBuilder<TProgress, TResult> GetStateJobBuilder<TProcessor>(string gameId)
            where TProcessor : class, IStateProcessor<TProgress, TResult>
        {
            return GetStateJobBuilder(gameId, typeof(TProcessor));
        }

        public bool Contains(string gameId)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                return false;
            }

            // A null or empty id returns false without querying any channel.
            return Channels.Values.Any(channel => channel.Contains(gameId));
        }

        private bool _disposed = false;

        public void Dispose()
        {
            Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        public IStateJob GetStateJob(string gameId)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                return null;
            }

            // The first channel reporting the id wins. ConcurrentDictionary enumeration order is
            // not defined, so if several channels hold the id, which one answers is not fixed.
            var channel = Channels.Values.FirstOrDefault(x => x.Contains(gameId));

            if (channel == null)
            {
                return null;
            }

            return channel.GetOrDefault(gameId);
        }

        public Task StartAsync()
        {
            return Task.WhenAll(Channels.Values.Select(ch => ch.StartAsync()));
        }

        public async Task StopAsync()
        {
            // All channels stop concurrently, and the task completes when every StopAsync has
            // finished.
            await Task.WhenAll(Channels.Values.Select(ch => ch.StopAsync(false))).ConfigureAwait(false);
        }

        public void Subscribe(Action<StateJobChangedEvent> action, Predicate<StateJobChangedEvent> predicate = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            EventBus.Subscribe(SubscriptionId, action, predicate);
        }

        public void Subscribe(Action<StateJobChangingEvent> action, Predicate<StateJobChangingEvent> predicate = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            EventBus.Subscribe(SubscriptionId, action, predicate);
        }

        public IWorkableChannel GetChannel<TProcessor>() where TProcessor : class, IStateProcessor<TProgress, TResult>
        {
            return GetChannel(typeof(TProcessor));
        }

        public IWorkableChannel GetChannel(Type processorType)
        {
            if (processorType == null)
            {
                throw new ArgumentNullException(nameof(processorType));
            }

            // Type[].Contains uses equality, so only the exact registered type matches, not a
            // subclass. If nothing matches, the default KeyValuePair gives a null Value.
            return Channels.FirstOrDefault(x => x.Key.Contains(processorType)).Value;
        }

        public IWorkableChannel GetChannel(string channelId)
        {
            if (string.IsNullOrEmpty(channelId))
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            // The channel id is matched by ordinal string equality.
            return Channels.Values.FirstOrDefault(x => x.ChannelId == channelId);
        }

        public StateJobBuilder<TProgress, TResult> GetStateJobBuilder(string gameId, Type processorType)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                throw new NullReferenceException(nameof(gameId));
            }

            try
            {
                // The processor is created by Type through the service factory and cast. A failed
                // cast, like any other failure in this block, is rethrown as StateJobException
                // with the same message.
                var processor = (IStateProcessor<TProgress, TResult>)_configuration.ServiceFactory(processorType);

                processor.Initialize(gameId);

                // The channel is looked up by the processor's runtime type, which may differ from
                // processorType if the factory returns a subclass. If no channel matches, the
                // context gets null.
                var context = new StateJobContext(GetChannel(processor.GetType()), EventBus);

                return new StateJobBuilder<TProgress, TResult>(processor, context);
            }
            catch (Exception ex)
            {
                throw new StateJobException(ex.Message, ex);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard makes repeated Dispose calls do nothing.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                EventBus?.UnSubscribe(SubscriptionId);
                EventBus?.Dispose();

                // Channels are only removed from the map here; nothing in this method stops or
                // disposes them.
                Channels.Clear();
            }

            _disposed = true;
        }
    }
}

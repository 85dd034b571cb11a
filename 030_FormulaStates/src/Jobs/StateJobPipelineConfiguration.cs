using Formula.States.Channels;
using Formula.States.Events;
using Formula.States.Extensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Formula.States.Jobs
{
    /// <summary>
    /// <see cref="StateJobPipeline"/> 설정 객체
    /// </summary>
    public class StateJobPipelineConfiguration
    {
        /// <summary>
        /// Created on first read so registration works without any setup.
        /// </summary>
        private IList<ChannelConfiguration> _channels;

        public StateJobPipelineConfiguration()
        {
            //Processor의 Instance 생성 Factory Method 등록
            ServiceFactory = new ServiceFactory(Activator.CreateInstance);
        }

        #region Properties

        internal IList<ChannelConfiguration> ChannelConfigs
        {
            get => _channels ?? (_channels = new List<ChannelConfiguration>());
            set => _channels = value;
        }

        internal Action<StateChannelException> ErrorHandler { get; set; }

        /// <summary>
        /// Processor의 Instance 생성 Factory Method
        /// </summary>
        internal ServiceFactory ServiceFactory { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// <see cref="IWorkableChannel"/> 등록
        /// </summary>
        /// <typeparam name="TChannel">Channel 타입</typeparam>
        /// <param name="types">Channel Procsessor 타입</param>
        /// <returns>Configuration</returns>
        public StateJobPipelineConfiguration RegisterChannel<TChannel>(params Type[] types)
            where TChannel : IWorkableChannel, new()
        {
            RegisterChannel(ChannelConfiguration.Create<TChannel>(types));

            return this;
        }

        /// <summary>
        /// <see cref="ChannelConfiguration"/> 등록
        /// </summary>
        /// <param name="valueFactory">Channel 설정 반환 <see cref="Func{ChannelConfiguration}"/></param>
        /// <returns>Configuration</returns>
        public StateJobPipelineConfiguration RegisterChannel(Func<ChannelConfiguration> valueFactory)
        {
            if (valueFactory is null)
            {
                throw new ArgumentNullException(nameof(valueFactory));
            }

            // The factory runs at once; null from it fails the next overload's check.
            RegisterChannel(valueFactory.Invoke());
            return this;
        }

        /// <summary>
        /// <see cref="ChannelConfiguration"/> 등록
        /// </summary>
        /// <param name="configuration">Channel 설정</param>
        /// <returns>Configuration</returns>
        public StateJobPipelineConfiguration RegisterChannel(ChannelConfiguration configuration)
        {
            if (configuration is null)
            {
                throw new ArgumentNullException(nameof(configuration));
            }

            ChannelConfigs.Add(configuration);

            return this;
        }

        //Configuration to Instance
        internal IWorkableChannel CreateChannel(ChannelConfiguration configuration)
        {
            // Each channel asks the factory for its own event bus; with the default factory every
            // channel gets a new instance separate from the pipeline's.
            var channel = (IWorkableChannel)ServiceFactory.GetInstance(configuration.ChannelType);

            configuration.EventBus = ServiceFactory.GetInstance<IStateJobEventBus>();
            // The handler is copied at creation time, so WithErrorHandler must run before channels
            // are created.
            configuration.ErrorHandler = ErrorHandler;

            channel.Initialize(configuration);

            return channel;
        }

        internal ConcurrentDictionary<Type[], IWorkableChannel> CreateChannels()
        {
            // Every configuration becomes a live channel here, in registration order.
            var query = from channel in ChannelConfigs.Select(channelConfig => new
            {
                channelConfig,
                channel = CreateChannel(channelConfig)
            })
                        let processorType = channel.channelConfig.ProcessorTypes
                        select new
                        {
                            processorType,
                            channel = channel.channel
                        };

            // ToDictionary throws on a repeated key, which here means the same type array instance
            // registered twice.
            return new ConcurrentDictionary<Type[], IWorkableChannel>(query.ToDictionary(x => x.processorType, x => x.channel));
        }

        /// <summary>
        /// Job 처리 중 예외 발생 또는 취소시 호출되는 이벤트 핸들러 등록
        /// </summary>
        /// <param name="errorHandler">이벤트 핸들러</param>
        /// <returns>Configuration</returns>
        public StateJobPipelineConfiguration WithErrorHandler(Action<StateChannelException> errorHandler)
        {
            // Null is accepted and clears the handler.
            ErrorHandler = errorHandler;

            return this;
        }

        /// <summary>
        /// Processor의 Instance 생성 Factory Method 등록
        /// </summary>
        /// <param name="serviceFactory">Processor 인스턴스 생성 팩토리 <see cref="ServiceFactory"/></param>
        /// <returns>Configuration</returns>
        public StateJobPipelineConfiguration WithFactory(ServiceFactory serviceFactory)
        {
            ServiceFactory = serviceFactory ?? throw new ArgumentNullException(nameof(serviceFactory));

            return this;
        }

        #endregion
    }
}

using Formula.States.Channels;
using Formula.States.Configuration;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Extensions;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace Formula.States.Jobs
{
    /// <summary>
    /// <see cref="IStateProcessor{TProgress, TResult}"/> 기반으로 <see cref="IStateJob"/>을 분배, Orchestration 하는
    /// Pipeline 클래스
    /// </summary>
    public class StateJobPipeline : IStateJobPipeline
    {
        #region Constants

        private const string SubscriptionId = nameof(StateJobPipeline);

        #endregion

        #region Fields

        private readonly StateJobPipelineConfiguration _configuration;

        private bool _disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="configure">Pipeline 설정</param>
        public StateJobPipeline(Action<StateJobPipelineConfiguration> configure = null)
        {
            _configuration = new StateJobPipelineConfiguration();
            configure?.Invoke(_configuration);

            Channels = _configuration.CreateChannels();
            EventBus = _configuration.ServiceFactory.GetInstance<IStateJobEventBus>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Keyed by array reference, not contents: two arrays with the same processor types are
        /// different keys.
        /// </summary>
        internal ConcurrentDictionary<Type[], IWorkableChannel> Channels { get; }

        protected IStateJobEventBus EventBus { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Processor 에 대한 Builder 반환
        /// </summary>
        /// <typeparam name="TProcessor">Job 내부에서 실제 수행될 Processor 타입</typeparam>
        /// <param name="gameId">Job Game Id</param>
        /// <returns>Builder</returns>
        public IStateJobBuilder<StateProgress, StateResult> GetStateJobBuilder<TProcessor>(string gameId)
            where TProcessor : class, IStateProcessor<StateProgress, StateResult>
        {
            return GetStateJobBuilder<TProcessor, StateProgress, StateResult>(gameId);
        }

        /// <summary>
        /// Processor 에 대한 Builder 반환
        /// </summary>
        /// <typeparam name="TProcessor">Job 내부에서 실제 수행될 Processor 타입</typeparam>
        /// <typeparam name="TProgress">Processor 진행에 대한 데이터 타입</typeparam>
        /// <typeparam name="TResult">Processor 결과에 대한 데이터 타입</typeparam>
        /// <param name="gameId">Job Game Id</param>
        /// <returns>Builder</returns>
        public IStateJobBuilder<TProgress, TResult> GetStateJobBuilder<TProcessor, TProgress, TResult>(string gameId)
            where TProcessor : class, IStateProcessor<TProgress, TResult>
            where TProgress : StateProgress
            where TResult : StateResult
        {
            if (string.IsNullOrEmpty(gameId))
            {
                // An empty game id is rejected the same way as null.
                throw new NullReferenceException(nameof(gameId));
            }

            try
            {
                var processor = _configuration.ServiceFactory.GetInstance<TProcessor>();
                // Initialize runs before the channel lookup, so a processor type with no channel
                // reaches the context with a null channel.
                processor.Initialize(gameId);

                var context = new StateJobContext(GetChannel(processor.GetType()), EventBus);
                var builder = new StateJobBuilder<TProgress, TResult>(processor, context);
                return builder;
            }
            catch (Exception ex)
            {
                // Any failure, including factory errors, surfaces as StateJobException with the
                // original inside.
                throw new StateJobException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GameId에 해당하는 Job 소유 여부 반환
        /// </summary>
        /// <param name="gameId">검색 대상 GameId</param>
        /// <returns>GameId에 해당하는 Job 소유 여부</returns>
        public bool Contains(string gameId)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                return false;
            }

            return Channels
                   .Values
                   .Any(channel => channel.Contains(gameId));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// GameId에 해당하는 <see cref="IStateJob"/> 반환
        /// </summary>
        /// <param name="gameId">조회 대상 Game Id</param>
        /// <returns>내부에 바인딩된 <see cref="IStateProcessor{TProgress, TResult}"/> 기반 GameId에 해당하는
        ///     <see cref="IStateJob"/> 반환</returns>
        public IStateJob GetStateJob(string gameId)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                return null;
            }

            // The first channel holding the game id wins; should several hold it, the rest are
            // ignored.
            var channel = Channels
                          .Values
                          .FirstOrDefault(x => x.Contains(gameId));
            if (channel == null)
            {
                return null;
            }

            var handler = channel.GetOrDefault(gameId);
            return handler;
        }

        /// <summary>
        /// 등록된 Channel 에 대해 <see cref="IStateJobBuilder{TProgress, TResult}.Build"/> 호출을 통해 생성된
        ///     <see cref="IStateJob"/> Job 시작
        /// </summary>
        /// <returns>Task</returns>
        public Task StartAsync()
        {
            var tasks = Channels.Values.Select(ch => ch.StartAsync());
            return Task.WhenAll(tasks);
        }


        /// <summary>
        /// 등록된 Channel 에 대해 현재 동작중인 ChannelJob 취소
        /// </summary>
        /// <returns>Task</returns>
        public Task StopAsync()
        {
            // Every channel is stopped without force and the result waits for all of them.
            var tasks = Channels.Values.Select(ch => ch.StopAsync(false));
            return Task.WhenAll(tasks);
        }

        public void Subscribe(Action<StateJobChangedEvent> action, Predicate<StateJobChangedEvent> predicate = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // Every subscription uses the one pipeline id, so Dispose removes them all at once.
            EventBus.Subscribe<StateJobChangedEvent>(SubscriptionId, action, predicate);
        }

        public void Subscribe(Action<StateJobChangingEvent> action, Predicate<StateJobChangingEvent> predicate = null)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            EventBus.Subscribe<StateJobChangingEvent>(SubscriptionId, action, predicate);
        }

        /// <summary>
        /// Processor 에 대한 Channel 반환
        /// </summary>
        /// <typeparam name="TProcessor">Job 내부에서 실제 수행될 Processor 타입</typeparam>
        /// <returns>Channel</returns>
        public IWorkableChannel GetChannel<TProcessor>()
            where TProcessor : class, IStateProcessor<StateProgress, StateResult>
        {
            return GetChannel(typeof(TProcessor));
        }

        public IWorkableChannel GetChannel(Type processorType)
        {
            if (processorType is null)
            {
                throw new ArgumentNullException(nameof(processorType));
            }

            // Linear scan; the first channel whose type list contains the exact type is used. Base
            // or derived types do not match, and none found gives null.
            var result = Channels.FirstOrDefault(x => x.Key.Contains(processorType)).Value;
            return result;
        }

        public IWorkableChannel GetChannel(string channelId)
        {
            if (string.IsNullOrEmpty(channelId))
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            return Channels.Values.FirstOrDefault(x => x.ChannelId == channelId);
        }

        public void AddChannel(ChannelConfiguration channelConfiguration)
        {
            if (channelConfiguration is null)
            {
                throw new ArgumentNullException(nameof(channelConfiguration));
            }

            var channel = _configuration.CreateChannel(channelConfiguration);
            // TryAdd silently ignores a configuration whose type array instance is already a key.
            Channels.TryAdd(channelConfiguration.ProcessorTypes, channel);
        }

        #endregion

        #region Internal Methods

        /// <see cref="IDisposable.Dispose"/>
        protected virtual void Dispose(bool disposing)
        {
            // Second and later calls do nothing.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                EventBus?.UnSubscribe(SubscriptionId);
                // The pipeline disposes the shared event bus, so jobs publishing through it
                // afterwards use a disposed bus.
                EventBus?.Dispose();
                Channels.Clear();
            }

            _disposed = true;
        }

        #endregion
    }
}

/*
 * Entry point for jobs keyed by game id: callers obtain a builder for a processor type and game,
 * check for or fetch an existing job, start or stop the pipeline, and subscribe to status-changed
 * or status-changing events with an optional filter. Channels are added from a
 * ChannelConfiguration and looked up by processor type or channel id.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Channels;
using Formula.States.Configuration;
using Formula.States.Data;

namespace Formula.States.Jobs
{
    public interface IStateJobPipeline : IDisposable
    {
        /// <summary>
        /// The short overload fixes progress and result to the base StateProgress and StateResult
        /// types.
        /// </summary>
        IStateJobBuilder<StateProgress, StateResult> GetStateJobBuilder<TProcessor>(string gameId)
            where TProcessor : class, IStateProcessor<StateProgress, StateResult>;
        IStateJobBuilder<TProgress, TResult> GetStateJobBuilder<TProcessor, TProgress, TResult>(string gameId)
            where TProcessor : class, IStateProcessor<TProgress, TResult>
            where TProgress : StateProgress
            where TResult : StateResult;
        bool Contains(string gameId);
        IStateJob GetStateJob(string gameId);
        Task StartAsync();
        Task StopAsync();
        void Subscribe(Action<StateJobChangedEvent> action, Predicate<StateJobChangedEvent> predicate = null);
        void Subscribe(Action<StateJobChangingEvent> action, Predicate<StateJobChangingEvent> predicate = null);
        IWorkableChannel GetChannel(Type processorType);
        IWorkableChannel GetChannel(string channelId);
        IWorkableChannel GetChannel<TProcessor>()
            where TProcessor : class, IStateProcessor<StateProgress, StateResult>;
        void AddChannel(ChannelConfiguration channelConfiguration);
    }
}

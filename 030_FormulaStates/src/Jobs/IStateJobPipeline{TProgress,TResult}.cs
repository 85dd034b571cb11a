/*
 * Defines the pipeline contract: building jobs per game id for a processor type, finding jobs and
 * channels, starting and stopping every channel, and subscribing to job change events.
 */
namespace Formula.States.Jobs
{
    using System;
    using System.Threading.Tasks;
    using Channels;
    using Configuration;
    using Data;

    public interface IStateJobPipeline<TProgress, TResult> : IDisposable
        where TProgress : StateProgress
        where TResult : StateResult
    {
        StateJobBuilder<TProgress, TResult> GetStateJobBuilder<TProcessor>(string gameId)
            where TProcessor : class, IStateProcessor<TProgress, TResult>;

        StateJobBuilder<TProgress, TResult> GetStateJobBuilder(string gameId, Type processorType);

        bool Contains(string gameId);
        IStateJob GetStateJob(string gameId);

        Task StartAsync();

        Task StopAsync();

        /// <summary>
        /// The predicate is optional and filters which events reach the action.
        /// </summary>
        void Subscribe(Action<StateJobChangedEvent> action, Predicate<StateJobChangedEvent> predicate = null);
        void Subscribe(Action<StateJobChangingEvent> action, Predicate<StateJobChangingEvent> predicate = null);
        IWorkableChannel GetChannel(Type processorType);
        IWorkableChannel GetChannel(string channelId);
        IWorkableChannel GetChannel<TProcessor>() where TProcessor : class, IStateProcessor<TProgress, TResult>;
        /// <summary>
        /// The types list the processor types this channel serves, and GetChannel(Type) matches
        /// against them.
        /// </summary>
        void AddChannel(IWorkableChannel channel, params Type[] types);
    }
}

/*
 * Fluent builder for a state job of one processor type: each With method registers a user context
 * or a status-changing, status-changed, progress or completion callback and returns the builder
 * for chaining, and StartAsync launches the job with a StateJobConfig, optionally attaching a user
 * context.
 */
using System;
using System.Threading.Tasks;
using Formula.States.Jobs;
using Formula.States.Data;

namespace Formula.States.Configuration
{
    /// <summary>
    /// TProgress and TResult are covariant, so a builder for derived progress and result types can
    /// be used as IStateJobBuilder&lt;StateProgress, StateResult&gt;.
    /// </summary>
    public interface IStateJobBuilder<out TProgress, out TResult>
        where TProgress : StateProgress
        where TResult : StateResult
    {
        Type ProcessorType { get; }

        Task StartAsync<TUserContext>(TUserContext context, StateJobConfig config)
            where TUserContext : class;

        Task StartAsync(StateJobConfig config);
        IStateJob GetStateJob();
        IStateJobBuilder<TProgress, TResult> WithUserContext<TUserContext>(TUserContext context) where TUserContext : class;
        IStateJobBuilder<TProgress, TResult> WithStatusChanged(Action<StateJobChangedEvent> action);
        IStateJobBuilder<TProgress, TResult> WithStatusChanged(Func<StateJobChangedEvent, Task> action);
        IStateJobBuilder<TProgress, TResult> WithStatusChanging(Action<StateJobChangingEvent> action);
        IStateJobBuilder<TProgress, TResult> WithStatusChanging(Func<StateJobChangingEvent, Task> action);
        /// <summary>
        /// Each callback has a synchronous Action and an async Func form; the event overloads
        /// receive the StateJobProgressEvent or StateJobChangedEvent instead of the typed value.
        /// </summary>
        IStateJobBuilder<TProgress, TResult> WithProgress(Action<TProgress> progressAction);
        IStateJobBuilder<TProgress, TResult> WithProgress(Func<TProgress, Task> progressAction);
        IStateJobBuilder<TProgress, TResult> WithProgress(Func<StateJobProgressEvent, Task> progressAction);
        IStateJobBuilder<TProgress, TResult> WithCompleted(Action<TResult> resultAction);
        IStateJobBuilder<TProgress, TResult> WithCompleted(Func<TResult, Task> resultAction);
        IStateJobBuilder<TProgress, TResult> WithCompleted(Func<StateJobChangedEvent, Task> resultAction);
    }
}

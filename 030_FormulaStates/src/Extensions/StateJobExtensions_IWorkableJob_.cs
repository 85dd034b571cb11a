/*
 * Attaches handlers for a job's completion, progress and other events to the event bus of the
 * job's context, and lets them be removed together. Every subscription is registered under the
 * job's JobId, and UnSubscribe passes that same key. Each subscription's filter calls Validate, so
 * a handler sees only events whose GameId and StateJob.JobId match this job. Completion
 * subscriptions also require a result. If Context or EventBus is null, nothing is registered and
 * no error is raised. Each registering method returns the same job so calls can be chained.
 */
using Action = System.Action;
using System;
using System.Threading.Tasks;
using Formula.States.Data;
using Formula.States.Jobs;

namespace Formula.States.Extensions;


/// <summary>
/// State Job 유틸 메서드
/// </summary>
public static partial class StateJobExtensions
{
    #region 변경사항

    #region Completed 이벤트 이벤트

    /// <summary>
    /// StateJob 수행 결과 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithCompleted<TStateJobResult>(this IWorkableJob stateJob, Action<TStateJobResult> action)
        where TStateJobResult : StateResult
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        // The filter runs before the handler, so the handler is called only for this job's events
        // that carry a result. Because of the `as` cast, a result of another StateResult type
        // reaches the handler as null.
        stateJob.Context?.EventBus?.Subscribe<StateJobChangedEvent>(stateJob.JobId, e => action(e.Result as TStateJobResult),
            e => stateJob.Validate(e) && e.HasResult);

        return stateJob;
    }

    /// <summary>
    /// StateJob 수행 결과 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithCompleted<TStateJobResult>(this IWorkableJob stateJob, Func<TStateJobResult, Task> action)
        where TStateJobResult : StateResult
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        // Works like the Action overload, but the bus receives the handler's Task.
        stateJob.Context?.EventBus?.Subscribe<StateJobChangedEvent>(stateJob.JobId, e => action(e.Result as TStateJobResult),
            e => stateJob.Validate(e) && e.HasResult);
        return stateJob;
    }

    /// <summary>
    /// StateJob 수행 결과 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithCompleted(this IWorkableJob stateJob, Func<StateJobChangedEvent, Task> action)
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        // Passes the raw StateJobChangedEvent, so no result cast takes place.
        stateJob.Context?.EventBus?.Subscribe<StateJobChangedEvent>(stateJob.JobId, action.Invoke,
            e => stateJob.Validate(e) && e.HasResult);

        return stateJob;
    }

    #endregion

    #region Progress 진행정보 이벤트    

    /// <summary>
    /// StateJob 진행 정보 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithProgress<TStateProgress>(this IWorkableJob stateJob, Action<TStateProgress> action)
        where TStateProgress : StateProgress
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        // Progress events need only the identity check; unlike completion, there is no HasResult
        // condition. A progress object of another type reaches the handler as null.
        stateJob.Context?.EventBus?.Subscribe<StateJobProgressEvent>(stateJob.JobId, e => action(e.Progress as TStateProgress), e => stateJob.Validate(e));
        return stateJob;
    }

    /// <summary>
    /// StateJob 진행 정보 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithProgress<TStateProgress>(this IWorkableJob stateJob, Func<TStateProgress, Task> action)
        where TStateProgress : StateProgress
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        stateJob.Context?.EventBus?.Subscribe<StateJobProgressEvent>(stateJob.JobId, e => action(e.Progress as TStateProgress), e => stateJob.Validate(e));
        return stateJob;
    }

    /// <summary>
    /// StateJob 진행 정보 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithProgress(this IWorkableJob stateJob, Func<StateJobProgressEvent, Task> action)
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        stateJob.Context?.EventBus?.Subscribe<StateJobProgressEvent>(stateJob.JobId, action.Invoke, e => stateJob.Validate(e));
        return stateJob;
    }

    #endregion

    #region StateJob 이벤트

    /// <summary>
    /// StateJob 메시지 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithStateJobEvent<TMessage>(this IWorkableJob stateJob, Action<TMessage> action, Predicate<TMessage> predicate = null)
        where TMessage : StateJobEventBase
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        // The optional predicate runs only after Validate has passed; with no predicate, only the
        // GameId and JobId check applies.
        stateJob.Context?.EventBus?.Subscribe<TMessage>(stateJob.JobId, action.Invoke, e => stateJob.Validate(e) && (predicate?.Invoke(e) ?? true));
        return stateJob;
    }

    /// <summary>
    /// StateJob 이벤트 처리
    /// </summary>    
    internal static IWorkableJob WithStateJobEvent<TMessage>(this IWorkableJob stateJob, Func<TMessage, Task> action, Predicate<TMessage> predicate = null)
        where TMessage : StateJobEventBase
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));
        if (action is null) throw new ArgumentNullException(nameof(action));

        stateJob.Context?.EventBus?.Subscribe<TMessage>(stateJob.JobId, action.Invoke, e => stateJob.Validate(e) && (predicate?.Invoke(e) ?? true));
        return stateJob;
    }

    #endregion

    #region Subscription Key 구독 해지

    /// <summary>
    /// 구독 해지
    /// </summary>
    internal static void UnSubscribe(this IWorkableJob stateJob)
    {
        if (stateJob is null) throw new ArgumentNullException(nameof(stateJob));

        // Uses the same JobId key as every subscription above.
        stateJob.Context?.EventBus?.UnSubscribe(stateJob.JobId);
    }

    /// <summary>
    /// 검사 메서드
    /// </summary>
    private static bool Validate(this IWorkableJob stateJob, StateJobEventBase e)
    {
        // The subscription lambdas capture the job, so Processor.GameId is read when each event
        // arrives, not when the handler was registered.
        return (e.GameId == stateJob.Processor.GameId) && (e.StateJob.JobId == stateJob.JobId);
    }

    #endregion

    #endregion
}

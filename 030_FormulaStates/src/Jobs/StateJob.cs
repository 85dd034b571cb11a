/*
 * Wraps one processor as a job with its own id and two statuses guarded by one lock:
 * ChangingStatus, the status being moved to and announced with a StateJobChangingEvent, and
 * CurrentStatus, the settled status announced with a StateJobChangedEvent. The public Start,
 * Pause, Resume and Stop calls only pass the job to Context.Channel, while the *ProcessorAsync
 * methods gate on the statuses, announce the target and drive the processor. The processor's
 * ProgressChanged and Completed events are wired in the constructor; a completed result settles
 * the status and, for completed statuses, publishes a channel completion event and unwires the
 * handlers. Every event goes through the EventBus, wrapped as a channel event.
 */
using Formula.States.Configuration;
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Extensions;
using System;
using System.Threading.Tasks;

namespace Formula.States.Jobs
{
    internal sealed class StateJob : IWorkableJob, IStateJob
    {
        #region Fields

        private JobStatus _changingStatus;
        private JobStatus _currentStatus;
        /// <summary>
        /// Guards both status fields; ChangeCurrentWorkingStatus and OnCompletedAsync hold it
        /// across several reads and writes, and the property accessors can take it again on the
        /// same thread because C# locks are reentrant.
        /// </summary>
        private readonly object _lock = new object();

        #endregion

        public StateJob(IStateProcessor<StateProgress, StateResult> processor, StateJobContext context)
        {
            JobId = Guid.NewGuid().ToString();
            Processor = processor ?? throw new ArgumentNullException(nameof(processor));
            Context = context ?? throw new ArgumentNullException(nameof(context));

            // Handlers are attached before Initialize, so the processor's events reach this job
            // from the moment it exists.
            RegisterEvents();

            Initialize();
        }

        #region Properties

        internal StateResult Result { get; set; }

        #endregion

        #region Methods

        public TUserContext GetUserContext<TUserContext>() where TUserContext : class
        {
            // Reads the processor's own context, not this job's StateJobContext.
            return Processor.Context.GetUserContext<TUserContext>();
        }

        public Task PauseAsync()
        {
            return Context.Channel.PauseAsync(this);
        }

        public Task ResumeAsync()
        {
            return Context.Channel.ResumeAsync(this);
        }

        public Task StartAsync(StateJobConfig config)
        {
            return Context.Channel.StartAsync(this, config);
        }

        public Task StopAsync(bool isForce = false)
        {
            // The channel always receives true as its second argument here, and only isForce is
            // chosen by the caller.
            return Context.Channel.StopAsync(this, true, isForce);
        }

        public void SetFailed()
        {
            // The returned task is discarded. OnFailedAsync reads Result directly, so this needs a
            // result already stored by OnCompleted.
            _ = OnFailedAsync();
        }

        public bool IsSupported<TProcessor>()
            where TProcessor : IStateProcessor<StateProgress, StateResult>
        {
            return Processor is TProcessor;
        }

        public Type ProcessorType => Processor.GetType();

        public JobStatus CurrentStatus
        {
            get
            {
                lock (_lock)
                {
                    return _currentStatus;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _currentStatus = value;
                }
            }
        }

        public JobStatus ChangingStatus
        {
            get
            {
                lock (_lock)
                {
                    return _changingStatus;
                }
            }
            private set
            {
                lock (_lock)
                {
                    _changingStatus = value;
                }
            }
        }

        public string GameId => Processor.GameId;

        public IStateJobEventBus EventBus => Context.EventBus;

        /// <summary>
        /// Set from the processor's start result and cleared by OnCompleted and Initialize.
        /// </summary>
        public bool IsStarted { get; set; }

        #endregion

        #region IStateJobWorkable

        public string JobId { get; }

        #endregion

        #region IStateJobPauseable

        public IStateProcessor<StateProgress, StateResult> Processor { get; }

        #endregion

        #region IStateJobContextProvider

        public StateJobContext Context { get; }

        #endregion

        #region IStateJobManageable

        public Task ResetProcessorAsync()
        {
            // Clears IsStarted and Result and moves the job back to None, without waiting for the
            // change event to be published.
            Initialize();

            return Task.CompletedTask;
        }

        public async Task ResumeProcessorAsync(bool force = false)
        {
            if (!CanStarting(force))
            {
                return;
            }

            await UpdatePreWorkingStatusAsync().ConfigureAwait(false);

            // Working is announced as the changing status before the processor is asked to resume.
            var isResumed = await Processor
                .ResumeAsync()
                .ConfigureAwait(false);

            // The settled status becomes Working only when the processor reports success and the
            // job is not completed, in error or already Working, so no duplicate changed event is
            // sent.
            if (isResumed && ChangeCurrentWorkingStatus(JobStatus.Working))
            {
                await PublishStatusChangedEventAsync().ConfigureAwait(false);
            }
        }

        public async Task StartProcessorAsync(bool force = false)
        {
            if (!CanStarting(force))
            {
                return;
            }

            await UpdatePreWorkingStatusAsync().ConfigureAwait(false);

            var isStarted = await Processor
                .StartAsync()
                .ConfigureAwait(false);

            // Recorded even when the status change below is refused.
            IsStarted = isStarted;

            if (IsStarted && ChangeCurrentWorkingStatus(JobStatus.Working))
            {
                await PublishStatusChangedEventAsync().ConfigureAwait(false);
            }
        }

        public Task PauseProcessorAsync()
        {
            if (CurrentStatus.IsCompleted())
            {
                return Task.CompletedTask;
            }

            return PauseProcessorCoreAsync();
        }

        public Task StopProcessorAsync(bool force = false)
        {
            // An errored job that already holds a result is finished as a failure instead of being
            // cancelled.
            if (CurrentStatus.IsError()
                && Result != null)
            {
                return OnFailedAsync();
            }

            if (CurrentStatus.IsCompleted())
            {
                return Task.CompletedTask;
            }

            return StopProcessorCoreAsync(force);
        }

        public Task PendProcessorAsync(bool force = false)
        {
            if (CurrentStatus.IsCompleted())
            {
                return Task.CompletedTask;
            }

            return PendProcessorCoreAsync(force);
        }

        public IStateJob ToStateJob()
        {
            return this;
        }

        public Task UpdatePrePendingStatusAsync()
        {
            // Announces Pending only once; a second call while Pending is already the changing
            // status publishes nothing.
            return ChangingStatus.IsPending()
                ? Task.CompletedTask
                : UpdatePreStatusAsync(JobStatus.Pending);
        }

        public Task UpdatePreWorkingStatusAsync()
        {
            return ChangingStatus.IsWorking()
                ? Task.CompletedTask
                : UpdatePreStatusAsync(JobStatus.Working);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            UnRegisterEvents();
        }

        #endregion

        private void RegisterEvents()
        {
            Processor.ProgressChanged += OnProgressChanged;
            Processor.Completed += OnCompleted;
        }

        private void UnRegisterEvents()
        {
            (this as IWorkableJob).UnSubscribe();

            Processor.ProgressChanged -= OnProgressChanged;
            Processor.Completed -= OnCompleted;
        }

        private void Initialize()
        {
            IsStarted = false;
            Result = null;

            _ = UpdateCurrentStatusAsync(JobStatus.None);
        }

        private async Task PendProcessorCoreAsync(bool force)
        {
            if (!CanPending(force))
            {
                return;
            }
            // A job that is already settled in Pending with no other change under way needs no
            // further work.
            if (ChangingStatus.IsPending()
                && CurrentStatus.IsPending())
            {
                return;
            }

            // An aborted job skips pausing the processor, but it still falls through to the step
            // below.
            if (!CurrentStatus.IsAbort())
            {
                if (CurrentStatus.IsWorking()
                    || this.IsStarting())
                {
                    await UpdatePrePendingStatusAsync().ConfigureAwait(false);

                    // The processor's pause result is not checked here, unlike in
                    // PauseProcessorCoreAsync.
                    await Processor
                        .PauseAsync()
                        .ConfigureAwait(false);
                }
            }

            // For a Working job, for example, the steps are: a Pending changing event, a processor
            // pause, the settled status set to Pending, then a changed event.
            if (!CurrentStatus.IsCompleted())
            {
                await UpdatePrePendingStatusAsync().ConfigureAwait(false);

                await UpdateCurrentStatusAsync(JobStatus.Pending).ConfigureAwait(false);
            }
        }

        private async Task PauseProcessorCoreAsync()
        {
            if (this.IsAborting()
                || CurrentStatus.IsAbort()
                || CurrentStatus.IsCompleted())
            {
                return;
            }

            // Pause is announced as the changing status first; the settled status changes only
            // when the processor reports that it paused.
            await UpdatePreStatusAsync(JobStatus.Pause).ConfigureAwait(false);

            var isPaused = await Processor
                .PauseAsync()
                .ConfigureAwait(false);

            if (isPaused && ChangeCurrentWorkingStatus(JobStatus.Pause))
            {
                await PublishStatusChangedEventAsync().ConfigureAwait(false);
            }
        }

        private async Task StopProcessorCoreAsync(bool force)
        {
            if (this.IsStopping()
                || CurrentStatus.IsCompleted())
            {
                return;
            }

            //HACK: 내부에 PublishStatusChangedEventAsync(..) 메서드가 구형된 Context.EventBus 통해 파이프라인(IStatePipeline)에 등록된 StateJobChangingEvent 호출만한다.
            await UpdatePreStatusAsync(JobStatus.Cancel).ConfigureAwait(false);

            // Only the cancellation is requested here; the settled status follows later from the
            // processor's Completed event through OnCompleted.
            await Processor
                .CancelAsync(force)
                .ConfigureAwait(false);

            //HACK: 내부에 PublishStatusChangedEventAsync(..) 메서드가 구형된 Context.EventBus 통해 파이프라인(IStatePipeline)에 등록된 StateJobChangedEvent는 Processor 이벤트 Completed 처리시 호출한다.
        }

        private void OnCompleted(object sender, StateResult result)
        {
            // Stored before the async work starts, so StopProcessorAsync and SetFailed can already
            // see the result.
            Result = result;

            IsStarted = false;

            _ = OnCompletedAsync(result);
        }

        private async Task OnCompletedAsync(StateResult result)
        {
            // Taking the lock makes the paired assignment of both statuses one step for other
            // threads.
            lock (_lock)
            {
                SetCurrentStatus(result.JobStatus);
            }

            await PublishStatusChangedEventAsync(result).ConfigureAwait(false);
            // Only completed statuses end the job; other results publish just the changed event
            // and keep the handlers attached.
            if (result.JobStatus.IsCompleted())
            {
                await PublishCompletedEventAsync(result).ConfigureAwait(false);
                UnRegisterEvents();
            }
        }

        private void SetCurrentStatus(JobStatus status)
        {
            ChangingStatus = status;
            // Both statuses are given the same value, so after a settle no change is left
            // outstanding.
            CurrentStatus = status;
        }

        private Task OnFailedAsync()
        {
            // Changes the stored result object itself before it is published again as a
            // completion.
            Result.JobStatus = JobStatus.Fail;

            return OnCompletedAsync(Result);
        }

        private void OnProgressChanged(object sender, StateProgress stateJobProgress)
        {
            _ = PublishProgressEventAsync(stateJobProgress);
        }

        private Task UpdatePreStatusAsync(JobStatus status)
        {
            // Repeating the current target publishes no second changing event.
            if (ChangingStatus == status)
            {
                return Task.CompletedTask;
            }

            ChangingStatus = status;
            return PublishStatusChangingEventAsync(status);
        }

        private Task UpdateCurrentStatusAsync(JobStatus status)
        {
            // Setting the same settled status again publishes nothing.
            if (CurrentStatus == status)
            {
                return Task.CompletedTask;
            }

            SetCurrentStatus(status);
            return PublishStatusChangedEventAsync();
        }

        private bool ChangeCurrentWorkingStatus(JobStatus status)
        {
            lock (_lock)
            {
                // Check and set run under one lock, so two racing callers cannot both win and both
                // publish.
                if (!CurrentStatus.IsCompleted()
                    && !CurrentStatus.IsError()
                    && CurrentStatus != status)
                {
                    SetCurrentStatus(status);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// IStateJobEventBus 를 통해 Job 진행에 관한 이벤트 발행
        /// </summary>
        /// <param name="stateJobProgress">Job 진행에 관한 정보</param>
        private Task PublishProgressEventAsync(StateProgress stateJobProgress)
        {
            return PublishJobEventAsync(
                new StateJobProgressEvent(this, stateJobProgress));
        }

        private Task PublishStatusChangingEventAsync(JobStatus status)
        {
            return PublishJobEventAsync(
                new StateJobChangingEvent(this, status));
        }

        /// <summary>
        /// IStateJobEventBus 를 통해 Job 상태 변경에 관한 이벤트 발행
        /// </summary>
        /// <param name="stateResult">Job 최종 결과</param>
        private Task PublishStatusChangedEventAsync(StateResult stateResult = null)
        {
            return PublishJobEventAsync(
                new StateJobChangedEvent(this, stateResult));
        }

        /// <summary>
        /// IStateJobEventBus 를 통해 Job 완료에 관한 이벤트 발행
        /// </summary>
        /// <param name="stateResult">Job 최종 결과</param>
        private Task PublishCompletedEventAsync(StateResult stateResult)
        {
            // The channel event carries the negation of HandleNextJob.
            return PublishChannelEventAsync(
                new StateJobCompletedChannelEvent(this, !stateResult.HandleNextJob));
        }

        private Task PublishJobEventAsync<TEvent>(TEvent e)
            where TEvent : StateJobEventBase
        {
            return PublishChannelEventAsync(
                new StateJobChannelEvent(e));
        }

        private Task PublishChannelEventAsync<TEvent>(TEvent e)
            where TEvent : IStateEvent
        {
            // With no EventBus the publish is skipped and a completed task is returned.
            return EventBus?.PublishAsync(e) ?? Task.CompletedTask;
        }

        private bool CanStarting(bool force)
        {
            // Stopping, aborting, Working and completed jobs can never start or resume, even when
            // forced.
            if (this.IsStopping()
                || this.IsAborting()
                || CurrentStatus.IsWorking()
                || CurrentStatus.IsCompleted())
            {
                return false;
            }

            if (force)
            {
                return true;
            }

            // When not forced, a job that reports it is starting is refused, so a second start
            // request does nothing; a forced request passes this check.
            return !this.IsStarting();
        }

        private bool CanPending(bool force)
        {
            if (this.IsStopping()
                || this.IsAborting()
                || CurrentStatus.IsCompleted())
            {
                return false;
            }

            if (force)
            {
                return true;
            }

            // When not forced, a pending change of any kind or an already Pending status blocks
            // the request.
            return !this.IsChanging()
                   && !CurrentStatus.IsPending();
        }
    }
}

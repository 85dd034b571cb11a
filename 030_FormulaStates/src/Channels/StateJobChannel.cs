/*
 * Runs state jobs through a channel that serializes changes to its job queue and caps how many
 * jobs process at once. Operations that reorder or add jobs wrap their work in RequestAsync, and a
 * single RunAsync loop executes those requests one at a time in arrival order. A job that finds no
 * free slot, or finds the channel not Working, is handed to the handler and pended. Completion
 * events from the event bus remove and dispose the job and, unless the channel is pausing, start
 * pending jobs. Initialize must run first: it stores the configuration that event handling,
 * handler calls and error reporting read, and it subscribes to the bus.
 */
using Formula.States.Data;
using Formula.States.Events;
using Formula.States.Extensions;
using Formula.States.Jobs;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace Formula.States.Channels
{
    /// <summary>
    /// Processes the state job sequentially as a queue.
    /// </summary>
    public abstract class StateJobChannel : IWorkableChannel, IStateJobChannel
    {
        #region Fields
        /// <summary>
        /// Requests waiting for the drain loop, run in FIFO order. RequestAsync enqueues under
        /// _lock, RunAsync dequeues under _lock, and ClearRequest empties the queue and cancels
        /// what it removes.
        /// </summary>
        private readonly ConcurrentQueue<ChannelRequest> _requestQueue = new ConcurrentQueue<ChannelRequest>();

        private ChannelStatus _channelStatus;
        private ChannelConfiguration _configuration;
        private bool _disposed;
        private bool _isPausing;
        /// <summary>
        /// True while a RunAsync drain loop is active. RequestAsync sets it and RunAsync clears it
        /// under _lock, but only after finding the queue empty.
        /// </summary>
        private bool _isRequesting;
        /// <summary>
        /// Guards the status and flag fields, and makes the enqueue-and-flag step in RequestAsync
        /// and the dequeue-and-clear step in RunAsync atomic.
        /// </summary>
        private readonly object _lock = new object();
        #endregion

        #region Constructors

        /// <summary>
        /// instantiates a new object of the inheritor of <see cref="StateJobChannel"/> class with the specified concurrent count.
        /// </summary>
        /// <param name="concurrentCount">The concurrent count for <see cref="StateJob"/> that can run simultaneously in product queue.</param>
        /// <param name="channelStatus">The status of the state job chanel.</param>
        protected StateJobChannel(int concurrentCount = int.MaxValue, ChannelStatus channelStatus = Data.ChannelStatus.Working)
        {
            // The default int.MaxValue means the limit in IsWorkable is in practice never reached.
            // A value of 0 makes IsWorkable always false and AdjustAsync choose no working jobs,
            // so jobs can only pend.
            ConcurrentCount = concurrentCount;
            ChannelStatus = channelStatus;
            JobQueue = new StateJobQueue();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The maximum number of jobs allowed to be processing at the same time, checked by
        /// IsWorkable and used by AdjustAsync to pick working jobs.
        /// </summary>
        internal int ConcurrentCount { get; }

        internal ChannelStatus ChannelStatus
        {
            get { lock (_lock) { return _channelStatus; } }
            private set { lock (_lock) { _channelStatus = value; } }
        }

        internal bool IsRequesting
        {
            get { lock (_lock) { return _isRequesting; } }
            set { lock (_lock) { _isRequesting = value; } }
        }

        /// <summary>
        /// StopAsync(job, startNextJob: false) sets this for the duration of the stop, so
        /// RequestStartNextJobs ignores completion events raised in that window.
        /// </summary>
        internal bool IsPausing
        {
            get { lock (_lock) { return _isPausing; } }
            set { lock (_lock) { _isPausing = value; } }
        }

        internal StateJobQueue JobQueue { get; }

        #endregion

        #region IWorkerChannel Implements

        /// <inheritdoc/>
        public string ChannelId { get; set; }

        /// <inheritdoc/>
        public System.Collections.Generic.IEnumerable<IStateJob> StateJobs
        {
            // Only queue items that also implement IStateJob are exposed, and the sequence is
            // produced from JobQueue.GetAll() each time it is enumerated.
            get { return JobQueue.GetAll().OfType<IStateJob>(); }
        }

        #endregion

        #region ChannelBase Implements

        /// <inheritdoc/>
        public void Dispose()
        {
            // Releases the jobs and the queue through Dispose(true). The finalizer call is
            // suppressed because managed cleanup has already run.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <inheritdoc/>        
        public virtual void Initialize(ChannelConfiguration configuration)
        {
            _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));

            ChannelId = _configuration.ChannelId;
            // The configured status replaces whatever status the constructor set.
            SetChannelStatus(_configuration.ChannelStatus);
            // Throws when the configuration carries no event bus, but by then the configuration,
            // ChannelId and status are already stored.
            InitializeEvents(_configuration.EventBus);
        }

        /// <inheritdoc/>
        public async Task PauseAsync(IWorkableJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            // Jobs this channel does not hold are ignored. Pausing runs directly rather than
            // through the request queue, and failures go to OnError instead of being thrown.
            if (!JobQueue.Contains(job.JobId)) return;

            try
            {
                await job.PauseProcessorAsync()
                .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                OnError(e, job);
            }
        }

        /// <inheritdoc/>
        public Task ResumeAsync(IWorkableJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            // Only a job already in the queue can be resumed. Inside the serialized request it is
            // added at the end again, then resumed if a slot is free and otherwise pended.
            if (!JobQueue.Contains(job.JobId)) return Task.CompletedTask;

            return RequestAsync(async () =>
            {
                try
                {
                    JobQueue.AddLast(job);

                    if (IsWorkable(job))
                    {
                        await job.ResumeProcessorAsync()
                        .ConfigureAwait(false);

                        return;
                    }

                    await PendAsync(job)
                    .ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    OnError(e, job);
                }
            });
        }

        /// <inheritdoc/>
        public async Task StartAsync(IWorkableJob job, StateJobConfig config)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            if (config == null) throw new ArgumentNullException(nameof(config));
            // A job that is already queued is ignored unless the config forces a restart.
            if (JobQueue.Contains(job.JobId) && !config.IsForce)
                return;

            // While the channel is canceling, the job is not queued at all.
            if (ChannelStatus != ChannelStatus.Canceling)
            {
                await StartCoreAsync(job, config)
                .ConfigureAwait(false);
            }

            // This is checked again after the start, so a job that was started while a StopAsync
            // moved the channel to Canceling is stopped at once.
            if (ChannelStatus == ChannelStatus.Canceling)
            {
                await job.StopProcessorAsync()
                .ConfigureAwait(false);
            }
        }

        /// <inheritdoc/>
        public virtual Task StartAsync()
        {
            // The status changes inside the serialized request, so requests queued earlier still
            // see the old status, and then free slots are filled from pending jobs.
            return RequestAsync(() =>
            {
                ChannelStatus = ChannelStatus.Working;
                return StartNextJobsAsync();
            });
        }

        /// <inheritdoc/>
        public async Task StopAsync(bool pending = false)
        {
            // The current status is kept so it can be restored. Canceling blocks IsWorkable and
            // StartAsync(job), and ClearRequest cancels queued requests; a request already taken
            // by RunAsync is not cancelled.
            var currentChannelStatus = ChannelStatus;
            ChannelStatus = ChannelStatus.Canceling;
            ClearRequest();

            // RemoveAll empties the queue, and every removed job is stopped concurrently. Each job
            // is disposed even when its stop failed, because the exception is reported and not
            // rethrown.
            await Task.WhenAll(JobQueue.RemoveAll().Select(async job =>
            {
                try
                {
                    await job.StopProcessorAsync()
                    .ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    OnError(e, job);
                }
                job.Dispose();
            })).ConfigureAwait(false);

            // The status is restored only if nothing changed it during the stop. For example,
            // Working with pending false returns to Working, while pending true leaves the channel
            // Pending.
            if (ChannelStatus == ChannelStatus.Canceling)
            {
                ChannelStatus = pending
                ? ChannelStatus.Pending
                : currentChannelStatus;
            }
        }

        /// <inheritdoc/>
        public Task MovePreviousAsync(IStateJobInfo jobInfo)
        {
            if (jobInfo == null) throw new ArgumentNullException(nameof(jobInfo));

            // An unknown job id does nothing. The swap and the re-split of working and pending
            // jobs run inside one serialized request.
            var job = JobQueue.GetJob(jobInfo.JobId);
            if (job == null)
                return Task.CompletedTask;

            return RequestAsync(() =>
            {
                JobQueue.SwapPreviousWorkableJob(job);

                return AdjustAsync();
            });
        }

        /// <inheritdoc/>
        public IStateJobInfo GetStateJobInfo(Predicate<IStateJobInfo> predicate)
        {
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));

            return StateJobs.FirstOrDefault(predicate.Invoke);
        }

        /// <inheritdoc/>
        public IWorkableJob GetWorkableJob(Predicate<IWorkableJob> predicate)
        {
            if (predicate == null) throw new ArgumentNullException(nameof(predicate));

            return JobQueue.GetAll().FirstOrDefault(predicate.Invoke);
        }

        #endregion

        #region IStateJobChannel Implements

        /// <inheritdoc/>
        public async Task StopAsync(IWorkableJob job, bool startNextJob = true, bool isForce = false)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));
            // IsPausing is set only when next jobs must not start, and it is reset after the stop
            // in either case.
            if (!startNextJob)
            {
                IsPausing = true;
            }

            await StopProcessorAsync(job, isForce)
            .ConfigureAwait(false);

            IsPausing = false;
        }

        /// <inheritdoc/>
        public Task MoveFirstAsync(IStateJobInfo jobInfo)
        {
            if (jobInfo == null) throw new ArgumentNullException(nameof(jobInfo));

            var job = JobQueue.GetJob(jobInfo.JobId);
            if (job == null)
                return Task.CompletedTask;

            // This overload calls the private MoveFirstAsync directly, so it runs at once rather
            // than through the request queue.
            return MoveFirstAsync(job);
        }

        /// <inheritdoc/>
        public void SetChannelStatus(ChannelStatus status)
        {
            ChannelStatus = status;
        }
        #endregion

        #region Private/Protected Methods

        /// <summary>
        /// Runs inside one serialized request. The job is added if missing: IsReplace puts it at
        /// the front, otherwise at the end. The branch then chosen is: forced and already first,
        /// start; forced and not first, move first and re-adjust; not forced with a free slot,
        /// start; otherwise pend.
        /// </summary>
        private Task StartCoreAsync(IWorkableJob job, StateJobConfig config)
        {
            return RequestAsync(async () =>
            {
                try
                {
                    if (!this.Contains(x => x.JobId == job.JobId))
                    {
                        if (config.IsReplace)
                        {
                            JobQueue.AddFirst(job);
                        }
                        else
                        {
                            JobQueue.AddLast(job);
                        }
                    }

                    // A forced start first resets a job that is in an error state.
                    if (config.IsForce && job.CurrentStatus.IsError())
                    {
                        await job.ResetProcessorAsync()
                        .ConfigureAwait(false);
                    }

                    // The head check keeps a forced job that already leads the queue from running
                    // a full AdjustAsync.
                    if (config.IsForce && JobQueue.FirstOrDefault()?.WorkableJob?.JobId == job.JobId)
                    {
                        await StartProcessorAsync(job, false)
                        .ConfigureAwait(false);
                    }
                    else if (config.IsForce)
                    {
                        await MoveFirstAsync(job)
                        .ConfigureAwait(false);
                    }
                    else if (IsWorkable(job))
                    {
                        await StartProcessorAsync(job, false)
                        .ConfigureAwait(false);
                    }
                    else
                    {
                        await PendAsync(job)
                        .ConfigureAwait(false);
                    }
                }
                catch (Exception e)
                {
                    OnError(e, job);
                }
            });
        }

        private void RaiseCollectionChangingEvent()
        {
            // Handlers receive a list snapshot of the queue as it was when the event was raised.
            var args = new StateJobCollectionEventArgs(JobQueue.GetAll().ToList());
            InvokeChannelHandler(h => h.OnCollectionChanging(args));
        }

        private void RaiseCollectionChangedEvent()
        {
            var args = new StateJobCollectionEventArgs(JobQueue.GetAll().ToList());
            InvokeChannelHandler(h => h.OnCollectionChanged(args));
        }

        private void InitializeEvents(IStateJobEventBus eventBus)
        {
            if (eventBus == null) throw new ArgumentNullException(nameof(eventBus));

            // The filter limits this to events for jobs currently in this queue. Each event is
            // republished to the bus first and only then acted on by the channel.
            eventBus.Subscribe<StateJobChannelEvent>(
                nameof(StateJobChannel),
                async e =>
                {
                    await PublishStateJobEventAsync(eventBus, e.StateJobEvent)
                    .ConfigureAwait(false);

                    await OnReceivedStateJobEventAsync(e.StateJobEvent)
                    .ConfigureAwait(false);
                },
                e => JobQueue.Contains(e.StateJobEvent.StateJob.JobId));

            // When the completed event's job is in this queue, it is removed and disposed, and
            // next jobs may start.
            eventBus.Subscribe<StateJobCompletedChannelEvent>(
                nameof(StateJobChannel),
                e => OnStateJobCompleted(e.StateJob, e.StartNextJob),
                e => JobQueue.Contains(e.StateJob.JobId));
        }

        private Task PublishStateJobEventAsync(IStateJobEventBus eventBus, StateJobEventBase stateJobEvent)
        {
            // Each case calls PublishAsync with the event's concrete type. Any other event type is
            // not republished.
            switch (stateJobEvent)
            {
                case StateJobChangingEvent ev:
                    return eventBus.PublishAsync(ev);
                case StateJobChangedEvent ev:
                    return eventBus.PublishAsync(ev);
                case StateJobProgressEvent ev:
                    return eventBus.PublishAsync(ev);
                default:
                    return Task.CompletedTask;
            }
        }

        private Task OnReceivedStateJobEventAsync(StateJobEventBase stateJobEvent)
        {
            switch (stateJobEvent)
            {
                // The error case is tested first, so a status that reports both error and abort is
                // treated as an error.
                case StateJobChangedEvent ev when ev.Status.IsError():
                    return OnStateJobErrorAsync(ev.StateJob);
                case StateJobChangedEvent ev when ev.Status.IsAbort():
                    return OnStateJobPausedAsync(ev.StateJob);
            }

            return Task.CompletedTask;
        }

        private Task MoveFirstAsync(IWorkableJob job)
        {
            if (job == null) throw new ArgumentNullException(nameof(job));

            // Putting the job at the front, followed by AdjustAsync, gives it one of the first
            // ConcurrentCount working positions.
            JobQueue.AddFirst(job);

            return AdjustAsync();
        }

        /// <summary>
        /// The resource cleaning in unmanaged and managed.
        /// </summary>  
        /// <param name="disposing">True in calling <see cref="Dispose"/> method. False in the finalize, recluse.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing. With disposing false, the object is only marked as
            // disposed.
            if (_disposed)
                return;

            if (disposing)
            {
                var jobs = JobQueue.RemoveAll();
                if (jobs != null && jobs.Any())
                {
                    // Removed jobs are disposed in parallel before the now empty queue itself is
                    // disposed.
                    Parallel.ForEach(jobs, job => job.Dispose());
                }

                JobQueue.Dispose();
            }

            _disposed = true;
        }

        /// <summary>        
        /// Checks whether the specified job is workable.
        /// </summary> 
        /// <param name="job">The instance of the current job.</param>
        /// <returns>It's true when specified job is workable. Otherwise's false.</returns>
        protected bool IsWorkable(IWorkableJob job = null)
        {
            // The given job is left out of the count so it does not take up its own slot. Example:
            // with ConcurrentCount 2 and jobs A and B processing, IsWorkable(C) gives 2 < 2, which
            // is false, while IsWorkable(A) gives 1 < 2, which is true.
            if (ChannelStatus != ChannelStatus.Working)
                return false;

            return JobQueue.GetAll().Count(x => job?.JobId != x.JobId && x.IsProcessing()) < ConcurrentCount;
        }

        /// <summary>        
        /// Called when <see cref="StateJobChannel"/> occurs errors.
        /// </summary> 
        /// <param name="e">The occurring exception.</param>
        /// <param name="job">The instance of the current job.</param>
        protected virtual void OnError(Exception e, IWorkableJob job)
        {
            // Errors are wrapped with their job and passed to the configured ErrorHandler. Before
            // Initialize, or when no handler is set, they are dropped.
            _configuration?.ErrorHandler?.Invoke(new StateChannelException(e, job));
        }

        #endregion

        #region Private Methods

        private async Task AdjustAsync()
        {
            // Queue order decides the outcome: the first ConcurrentCount jobs become working, and
            // none do when the channel is not Working. Example: with a limit of 2 and queue C, A,
            // B, jobs C and A work and B is pended.
            var workable = JobQueue.GetAll().ToList();
            var workingJobs = ChannelStatus == Data.ChannelStatus.Working
            ? workable.Take(ConcurrentCount).ToList()
            : Enumerable.Empty<IWorkableJob>().ToList();
            // Pre-status updates for both groups are applied before the changing event, so
            // handlers see the planned split.
            await Task.WhenAll(workingJobs
                .Where(x => !x.CurrentStatus.IsProcessing())
                .ToArray()
                .Select(job => job.UpdatePreWorkingStatusAsync()))
                .ConfigureAwait(false);

            // Everything outside the working set is pended by force, and an errored job is reset
            // first.
            var changeToPendingJobs = workable.Except(workingJobs).ToArray();
            await Task.WhenAll(changeToPendingJobs.Select(job => job.UpdatePrePendingStatusAsync()))
            .ConfigureAwait(false);

            RaiseCollectionChangingEvent();

            await Task.WhenAll(changeToPendingJobs.Select(x => PendProcessorAsync(x, true)))
            .ConfigureAwait(false);

            // Jobs are started one at a time in queue order. CurrentStatus is read again here, so
            // a job that began processing meanwhile is skipped.
            foreach (var startTask in workingJobs.Where(x => !x.CurrentStatus.IsProcessing()))
            {
                await StartProcessorAsync(startTask, true)
                .ConfigureAwait(false);
            }

            RaiseCollectionChangedEvent();
        }

        private async Task OnStateJobErrorAsync(IStateJob job)
        {
            var workableJob = JobQueue.GetJob(job.JobId);
            // The handler receives this channel together with the queue's own job instance for the
            // reported id.
            var context = new StateJobActionContext(this, workableJob);
            await InvokeChannelHandlerAsync(context, (h, c) => h.OnErrorAsync(c))
            .ConfigureAwait(false);
        }

        private void OnStateJobCompleted(IStateJob job, bool startNextJob)
        {
            // Only a job that was actually removed here is disposed, which stops a duplicate
            // completion event from disposing it twice.
            if (JobQueue.TryRemove(job.JobId, out var stateJob))
            {
                stateJob.Dispose();
            }

            // When startNextJob is false, the freed slot stays empty until another start request
            // arrives.
            if (startNextJob)
            {
                RequestStartNextJobs();
            }
        }

        private async Task OnStateJobPausedAsync(IStateJob job)
        {
            var workableJob = JobQueue.GetJob(job.JobId);
            var context = new StateJobActionContext(this, workableJob);
            await InvokeChannelHandlerAsync(context, (h, c) => h.OnPauseAsync(c))
            .ConfigureAwait(false);
        }

        private async Task PendAsync(IWorkableJob job)
        {
            // The handler is notified before pending. The job is pended only if, after the handler
            // returns, it is neither working nor pending.
            var context = new StateJobActionContext(this, job);
            await InvokeChannelHandlerAsync(context, (h, c) => h.OnPendingAsync(c))
            .ConfigureAwait(false);

            if (!job.CurrentStatus.IsWorking() &&
                !job.CurrentStatus.IsPending())
            {
                await job.PendProcessorAsync()
                .ConfigureAwait(false);
            }
        }

        private void RequestStartNextJobs()
        {
            // Skipped while the channel is not Working or while a stop was asked not to start next
            // jobs. The request is queued without being awaited.
            if (ChannelStatus == ChannelStatus.Working && !IsPausing)
            {
                RequestAsync(StartNextJobsAsync);
            }
        }

        private async Task StartNextJobsAsync()
        {
            if (ChannelStatus != ChannelStatus.Working)
                return;

            // Pending jobs are taken and started while a slot is free, and the loop ends when the
            // queue has no pending job left.
            while (IsWorkable())
            {
                var job = JobQueue.TakePendingJob();

                if (job is null)
                    break;

                await StartProcessorAsync(job, false)
                .ConfigureAwait(false);
            }
        }

        private async Task PendProcessorAsync(IWorkableJob workableJob, bool force = false)
        {
            try
            {
                // When force is set, an errored job is reset first, and the force flag is then
                // passed on to the pend call.
                if (force && workableJob.CurrentStatus.IsError())
                {
                    await workableJob.ResetProcessorAsync()
                    .ConfigureAwait(false);
                }

                await workableJob.PendProcessorAsync(force)
                .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                OnError(e, workableJob);
            }
        }

        private async Task StartProcessorAsync(IWorkableJob workableJob, bool force = false)
        {
            try
            {
                // A job that has run before is resumed rather than started again. The changed
                // event is raised only when this succeeds.
                if (workableJob.IsStarted)
                {
                    await workableJob.ResumeProcessorAsync(force)
                    .ConfigureAwait(false);
                }
                else
                {
                    await workableJob.StartProcessorAsync(force)
                    .ConfigureAwait(false);
                }

                RaiseCollectionChangedEvent();
            }
            catch (Exception e)
            {
                OnError(e, workableJob);
            }
        }

        private async Task StopProcessorAsync(IWorkableJob workableJob, bool force = false)
        {
            try
            {
                await workableJob.StopProcessorAsync(force)
                .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                OnError(e, workableJob);
            }
        }

        private Task InvokeChannelHandlerAsync(StateJobActionContext context, Func<IStateJobChannelHandler, StateJobActionContext, Task> action)
        {
            // A null handler, or one that does not take the job, makes every notification do
            // nothing. Initialize must be called first, because _configuration is null before then.
            if (_configuration.Handler != null && _configuration.Handler.IsSupported(context))
            {
                return action(_configuration.Handler, context);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Unlike the async variant, this does not ask the handler whether it supports the job, and
        /// it also relies on Initialize having stored the configuration.
        /// </summary>
        private void InvokeChannelHandler(Action<IStateJobChannelHandler> action)
        {
            if (_configuration.Handler != null)
            {
                action(_configuration.Handler);
            }
        }

        private Task RequestAsync(Func<Task> action)
        {
            // The caller gets this request's task, not the drain loop's task.
            var request = new ChannelRequest(action);
            bool start;
            // The enqueue and the flag check and set happen as one step under the lock, so only
            // one drain loop runs and no request is left queued when the loop ends.
            lock (_lock)
            {
                _requestQueue.Enqueue(request);
                start = !_isRequesting;
                if (start)
                {
                    _isRequesting = true;
                }
            }

            if (start)
            {
                // An async method runs synchronously until its first incomplete await, so the
                // first queued action can begin on the caller's thread.
                RunAsync();   // do not await here
            }

            return request.Task;
        }

        private void ClearRequest()
        {
            // Requests are cancelled without taking _lock. A request already taken by RunAsync
            // keeps running, and the loop clears the flag once it finds the queue empty.
            while (_requestQueue.TryDequeue(out var request))
            {
                request.Cancel();
            }
        }

        private async Task RunAsync()
        {
            while (true)
            {
                ChannelRequest request;
                // Checking for an empty queue and clearing the flag under one lock means a request
                // enqueued right after the loop ends sees the flag as false and starts a new loop.
                lock (_lock)
                {
                    if (!_requestQueue.TryDequeue(out request))
                    {
                        _isRequesting = false;
                        return;
                    }
                }

                // Each request is awaited before the next is dequeued, so queued actions never
                // overlap.
                await request.InvokeAsync()
                .ConfigureAwait(false);
            }
        }
        #endregion
    }
}

using System;
using System.Threading.Tasks;
using Formula.States.Data;
using Formula.States.Extensions;
using Formula.States.Jobs;

namespace Formula.States.Configuration
{
    /// <summary>
    /// The builder of the api to call by user
    /// </summary>
    public class StateJobBuilder<TProgress, TResult> : IStateJobBuilder<TProgress, TResult>
        where TProgress : StateProgress
        where TResult : StateResult
    {
        #region Fields

        private readonly IWorkableJob _stateJob;

        #endregion

        #region Constructors

        /// <summary>
        /// Each builder makes and owns one job for the processor.
        /// </summary>
        internal StateJobBuilder(IStateProcessor<TProgress, TResult> processor, StateJobContext context)
        {
            if (processor == null) throw new ArgumentNullException(nameof(processor));
            if (context == null) throw new ArgumentNullException(nameof(context));

            ProcessorType = processor.GetType();
            _stateJob = new StateJob(processor, context);
        }

        #endregion

        #region Properties

        /// <summary>
        /// The type of the processor
        /// </summary>
        public Type ProcessorType { get; }

        #endregion

        #region Methods

        /// <summary>
        /// The user context will be dispatched to job processor as the parameter
        /// Using the job processor to handle the user context 
        /// </summary>
        public Task StartAsync<TUserContext>(TUserContext context, StateJobConfig config) where TUserContext : class
        {
            // Replaces any context set earlier on the processor before the job starts.
            this.WithUserContext(context);
            return this.StartAsync(config);
        }

        /// <summary>
        /// Start the job
        /// </summary>
        public Task StartAsync(StateJobConfig config)
        {
            return _stateJob.ToStateJob().StartAsync(config);
        }

        /// <summary>
        /// Take the job back
        /// </summary>
        public IStateJob GetStateJob()
        {
            return _stateJob.ToStateJob();
        }

        /// <summary>
        /// Binding the user context to the processor
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithUserContext<TUserContext>(TUserContext context)
            where TUserContext : class
        {
            // A new StateContext is made on each call, so the last call wins.
            var userContext = new StateContext();
            userContext.SetUserContext(context);
            _stateJob.Processor.SetContext(userContext);
            return this; 
        }
        
        /// <summary>
        /// Add a handler for the status changed
        /// </summary>
        /// <param name="action">The status is changed, it will not affect the pending job</param>
        public IStateJobBuilder<TProgress, TResult> WithStatusChanged(Action<StateJobChangedEvent> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            // Completed statuses are filtered out; completion is handled by the WithCompleted
            // handlers.
            _stateJob.WithStateJobEvent(action, e => !e.Status.IsCompleted());
            return this;
        }

        /// <summary>
        /// Add a handler for the status changed
        /// </summary>
        /// <param name="action">The status is changed, it will not affect the pending job</param>
        public IStateJobBuilder<TProgress, TResult> WithStatusChanged(Func<StateJobChangedEvent, Task> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            // Same filter as the Action overload above.
            _stateJob.WithStateJobEvent(action, e => !e.Status.IsCompleted());
            return this;
        }

        /// <summary>
        /// Add a handler for the status changing
        /// </summary>
        /// <param name="action">The status is changing, it will affect the pending job</param>
        public IStateJobBuilder<TProgress, TResult> WithStatusChanging(Action<StateJobChangingEvent> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            // Same filter as the Task overload below, so completed statuses are filtered out.
            _stateJob.WithStateJobEvent(action, e => !e.Status.IsCompleted());
            return this;
        }

        /// <summary>
        /// Add a handler for the status changing
        /// </summary>
        /// <param name="action">The status is changing, it will affect the pending job</param>
        public IStateJobBuilder<TProgress, TResult> WithStatusChanging(Func<StateJobChangingEvent, Task> action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            // Same filter as the Action overload above.
            _stateJob.WithStateJobEvent(action, e => !e.Status.IsCompleted());
            return this;
        }

        /// <summary>
        /// Add an action when the job has been in progess
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithProgress(Action<TProgress> progressAction)
        {
            if (progressAction == null) throw new ArgumentNullException(nameof(progressAction));
            _stateJob.WithProgress(progressAction);
            return this;
        }

        /// <summary>
        /// Add an action when the job has been in progess
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithProgress(Func<TProgress, Task> progressAction)
        {
            if (progressAction == null) throw new ArgumentNullException(nameof(progressAction));
            _stateJob.WithProgress(progressAction);
            return this;
        }

        /// <summary>
        /// Add an action when the job has been in progess
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithProgress(Func<StateJobProgressEvent, Task> progressAction)
        {
            if (progressAction == null) throw new ArgumentNullException(nameof(progressAction));
            _stateJob.WithProgress(progressAction);
            return this;
        }

        /// <summary>
        /// Add an action when the job has been completed
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithCompleted(Action<TResult> resultAction)
        {
            if (resultAction == null) throw new ArgumentNullException(nameof(resultAction));
            _stateJob.WithCompleted(resultAction);
            return this;
        }

        /// <summary>
        /// Add an action when the job has been completed
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithCompleted(Func<TResult, Task> resultAction)
        {
            if (resultAction == null) throw new ArgumentNullException(nameof(resultAction));
            _stateJob.WithCompleted(resultAction);
            return this;

        }

        /// <summary>
        /// Add an action when the job has been completed
        /// </summary>
        public IStateJobBuilder<TProgress, TResult> WithCompleted(Func<StateJobChangedEvent, Task> resultAction)
        {
            if (resultAction == null) throw new ArgumentNullException(nameof(resultAction));
            _stateJob.WithCompleted(resultAction);
            return this;

        }

        #endregion
    }
}

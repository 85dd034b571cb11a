/*
 * Base for one request/response exchange with the agent. InvokeAsync runs InvokeCore on the thread
 * pool to send the request and returns the task of a single TaskCompletionSource. That source is
 * completed by the first of these: a subclass's response override calling TrySetResult, an error
 * response, a socket close, or an exception thrown while sending. The returned task is wrapped by
 * WithTimeout using ActionTimeoutSeconds, with Abort as its callback. Abort only raises a flag,
 * which a long-running InvokeCore can poll through IsAborted to stop early.
 */
namespace Formula.Agents.Actions
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Formula.Agents.Handlers;
    using Formula.Agents.Models;
    using Formula.Core.Extensions;
    using PurpleAgentRemote;
    using PurpleAgentRemote.BaseResponse;

    public abstract class LanleDorAgentActionBase<TResult> : LanleDorAgentEventHandlerBase
        where TResult : class
    {
        /// <summary>
        /// Volatile because Abort can run on a different thread from the one executing InvokeCore,
        /// which reads this flag through IsAborted.
        /// </summary>
        private volatile bool _aborted;

        protected LanleDorAgentActionBase()
        {
            TaskCompletionSource = new TaskCompletionSource<TResult>();
        }

        protected bool IsAborted => _aborted;

        /// <summary>
        /// Default of three seconds. Subclasses override it, for example one second for the run
        /// checks and ten for connecting.
        /// </summary>
        protected virtual int ActionTimeoutSeconds { get; } = 3;

        /// <summary>
        /// The invoker registers the action with the manager under this key. With the default type
        /// name, a second action of the same type started while the first is still registered is
        /// rejected as a duplicated request.
        /// </summary>
        public virtual string HandlerKey => GetType().Name;

        /// <summary>
        /// When true, the invoker always places the action in its queue. When false, the action
        /// runs at once if it can execute now.
        /// </summary>
        public virtual bool IsSequentialRequest { get; } = true;

        public TaskCompletionSource<TResult> TaskCompletionSource { get; }

        internal Task InvokeCoreTask { get; private set; }

        public Task<TResult> InvokeAsync(Remote remote, CancellationToken cancellationToken)
        {
            // Exceptions from InvokeCore are caught and turned into a failed task with code
            // ActionException, so InvokeCoreTask itself does not fault for them.
            InvokeCoreTask = Task.Run(
                () =>
                {
                    try
                    {
                        InvokeCore(remote);
                    }
                    catch (Exception e)
                    {
                        var lanleDorAgentException = new LanleDorAgentException(
                            GetType().ToString(),
                            e,
                            ActionResultCode.ActionException);

                        TaskCompletionSource.TrySetException(lanleDorAgentException);
                    }
                },
                cancellationToken);

            return TaskCompletionSource.WithTimeout(TimeSpan.FromSeconds(ActionTimeoutSeconds), Abort).Task;
        }

        /// <summary>
        /// A closed socket fails the pending action at once instead of leaving it to wait for its
        /// timeout.
        /// </summary>
        public override void OnWebSocketClose()
        {
            TaskCompletionSource.TrySetException(
                new LanleDorAgentException(GetType().ToString(), ActionResultCode.WebSocketClose));
        }

        public override void OnErrorResponse(ErrorArgs e)
        {
            TaskCompletionSource.TrySetException(
                new LanleDorAgentException(
                    GetType().ToString(),
                    e,
                    ActionResultCode.ResponseError));
        }

        protected void TrySetResult(TResult result)
        {
            TaskCompletionSource.TrySetResult(result);
        }

        /// <summary>
        /// Any exception passed here is wrapped with code UnknownError.
        /// </summary>
        protected void TrySetException(Exception e)
        {
            TaskCompletionSource.TrySetException(
                new LanleDorAgentException(
                    GetType().ToString(),
                    e,
                    ActionResultCode.UnknownError));
        }

        /// <summary>
        /// Sends the request. The result normally arrives later through a response override, but an
        /// implementation may call TrySetResult itself, as the connect action does.
        /// </summary>
        protected abstract void InvokeCore(Remote remote);

        /// <summary>
        /// Only sets the flag. It neither completes the task nor interrupts InvokeCore.
        /// </summary>
        internal void Abort()
        {
            _aborted = true;
        }
    }
}

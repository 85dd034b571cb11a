/*
 * Runs actions against one Remote. Sequential actions go into a queue that a single Run loop
 * drains at a time, each action waiting until the previous one finishes; non-sequential actions
 * that can execute now bypass the queue. Each execution registers the action with the manager
 * under its HandlerKey so that responses reach it, awaits the action's task, and then unregisters
 * it in a finally block. Action failures reach the caller as a result from CreateActionErrorResult
 * rather than as an exception. While the manager is closing, only the disconnect action runs, and
 * Clear cancels everything still waiting.
 */
namespace Formula.Agents.Actions
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;
    using Formula.Agents.Managers;
    using Formula.Agents.Models;
    using Formula.Core.Extensions;
    using PurpleAgentRemote;

    public sealed class LanleDorAgentActionInvoker : IDisposable
    {
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;
        private readonly ILanleDorAgentManager _lanleDorAgentManager;
        private readonly Remote _remote;
        /// <summary>
        /// Holds 0 or 1. A compare-exchange on it lets only one Run loop drain the queue at a time.
        /// </summary>
        private long _concurrentCount;
        /// <summary>
        /// Starts signaled. Run resets it before each action, and that action's continuation sets
        /// it again, so the loop waits until the action has finished.
        /// </summary>
        private readonly ManualResetEvent _manualResetEvent = new ManualResetEvent(true);
        private readonly ConcurrentQueue<QueuedAction> _queue = new ConcurrentQueue<QueuedAction>();

        public LanleDorAgentActionInvoker(Remote remote, ILanleDorAgentManager lanleDorAgentManager, ILanleDorAgentLogger lanleDorAgentLogger)
        {
            _remote = remote ?? throw new ArgumentNullException(nameof(remote));
            _lanleDorAgentManager = lanleDorAgentManager ?? throw new ArgumentNullException(nameof(lanleDorAgentManager));
            _lanleDorAgentLogger = lanleDorAgentLogger ?? throw new ArgumentNullException(nameof(lanleDorAgentLogger));
        }

        public void Dispose()
        {
            _manualResetEvent.Dispose();
        }

        public Task<TResult> InvokeAsync<TResult>(LanleDorAgentActionBase<TResult> action)
            where TResult : class
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }

            // While closing, a rejected action completes immediately with Canceled instead of
            // throwing.
            if (!CanInvoke(action))
            {
                return Task.FromResult(
                    CreateActionErrorResult<TResult>(
                        new LanleDorAgentException(action.GetType().Name, ActionResultCode.Canceled)));
            }

            var tcs = new TaskCompletionSource<TResult>();

            // A non-sequential action that cannot execute yet still goes into the queue, where it
            // is checked again when dequeued.
            if (action.IsSequentialRequest == false && CanExecute(action))
            {
                ExecuteAsync(tcs, action);
                return tcs.Task;
            }

            // The second delegate completes the caller with an error result of the given code if
            // the action is discarded instead of run, as Clear does with Canceled.
            _queue.Enqueue(
                new QueuedAction(
                    () => ExecuteAsync(tcs, action),
                    actionResultCode =>
                    {
                        tcs.TrySetResult(CreateActionErrorResult<TResult>(
                            new LanleDorAgentException(
                                action.GetType().Name,
                                actionResultCode)));
                    }));

            // If a loop is already draining, this call returns immediately and the running loop
            // picks up the new item.
            Task.Run(Run);

            return tcs.Task;
        }

        public async Task<bool> InvokeAsync(LanleDorAgentBooleanResultActionBase action)
        {
            var result = await InvokeAsync<ActionBooleanResult>(action).ConfigureAwait(false);
            // A null result maps to false. For example, every error path gives null here, because
            // CreateActionErrorResult has no case for ActionBooleanResult.
            return result?.Result ?? false;
        }

        public void Clear()
        {
            while (_queue.TryDequeue(out var action))
            {
                // Completes each waiting caller with Canceled so no queued task is left pending.
                action?.Complete(ActionResultCode.Canceled);
            }
        }

        /// <summary>
        /// Once the manager is closing, only an action whose exact type is LanleDorAgentDisconnect
        /// passes; a subclass of it would not.
        /// </summary>
        private bool CanInvoke<TResult>(LanleDorAgentActionBase<TResult> action)
            where TResult : class
        {
            if (_lanleDorAgentManager.IsClosing == false)
            {
                return true;
            }

            return action.GetType() == typeof(LanleDorAgentDisconnect);
        }

        private async Task ExecuteAsync<TResult>(TaskCompletionSource<TResult> taskCompletionSource, LanleDorAgentActionBase<TResult> action) 
            where TResult : class
        {
            var name = action.GetType().Name;

            var result = await ExecuteCoreAsync(name, action).ConfigureAwait(false);

            taskCompletionSource.TrySetResult(result);
        }

        private async Task<TResult> ExecuteCoreAsync<TResult>(string name, LanleDorAgentActionBase<TResult> action)
            where TResult : class
        {
            // Checked again here because the connection or account state can change between
            // queuing and execution.
            if (CanExecute(action) == false)
            {
                var exception = new LanleDorAgentException(name, ActionResultCode.AgentDisconnected);
                return CreateActionErrorResult<TResult>(exception);
            }

            var handlerKey = action.HandlerKey;

            // False means another in-flight action already holds this key, so this one is rejected
            // without its request being sent.
            if (_lanleDorAgentManager.AddHandler(handlerKey, action) == false)
            {
                var exception = new LanleDorAgentException(name, ActionResultCode.DuplicatedRequest);

                _lanleDorAgentLogger.WriteFileLog($"[ExecuteCoreAsync] handler key is already registered. Key: {handlerKey}");
                _lanleDorAgentLogger.WriteActionException(exception, name);

                return CreateActionErrorResult<TResult>(exception);
            }

            // Its token goes only to Task.Run. Cancelling it in the finally block prevents
            // InvokeCore from starting if it has not started yet.
            var cts = new CancellationTokenSource();
            TResult res = null;

            try
            {
                res = await action.InvokeAsync(_remote, cts.Token).ConfigureAwait(false);
            }
            catch (LanleDorAgentException e)
            {
                _lanleDorAgentLogger.WriteActionException(e, name);
                res = CreateActionErrorResult<TResult>(e);
            }
            catch (TaskCanceledException e)
            {
                var exception = new LanleDorAgentException(name, e, ActionResultCode.ActionTimeout);

                res = CreateActionErrorResult<TResult>(exception);
                _lanleDorAgentLogger.WriteActionException(exception, name);
            }
            catch (Exception e)
            {
                var exception = new LanleDorAgentException(name, e, ActionResultCode.UnknownError);

                res = CreateActionErrorResult<TResult>(exception);
                _lanleDorAgentLogger.WriteActionException(exception, name);
            }
            finally
            {
                cts.Cancel();
                cts.Dispose();

                // Runs on every path, so the key is free again for the next action of the same
                // type.
                _lanleDorAgentManager.RemoveHandler(handlerKey);
            }

            // For result types with no error case, the fallback is null again. For example, a
            // failed ActionBooleanResult action returns null, which the bool overload turns into
            // false.
            return res ?? CreateActionErrorResult<TResult>(new LanleDorAgentException(name, ActionResultCode.UnknownError));
        }

        private TResult CreateActionErrorResult<TResult>(LanleDorAgentException exception)
            where TResult : class
        {
            // Exact type checks. ActionResult carries the code plus the inner exception's message,
            // or the code's name if there is no inner exception. AgentConnectionResult gets
            // AgentConnection.None. Every other type gets null.
            if (typeof(TResult) == typeof(ActionResult))
            {
                var message = exception.InnerException?.Message ?? exception.ActionResultCode.ToString();
                return new ActionResult(exception.ActionResultCode, message) as TResult;
            }

            if (typeof(TResult) == typeof(AgentConnectionResult))
            {
                return new AgentConnectionResult(AgentConnection.None) as TResult;
            }

            return default;
        }

        private void Run()
        {
            // Changes the count from 0 to 1. If it was already 1, another loop is draining, so
            // this call returns.
            if (Interlocked.CompareExchange(ref _concurrentCount, 1L, 0L) != 0L)
            {
                return;
            }

            try
            {
                while (_queue.TryDequeue(out QueuedAction action))
                {
                    _manualResetEvent.Reset();
                    // ExecuteSynchronously sets the event as soon as the action's task completes,
                    // and WaitOne blocks this pool thread until then. Queued actions therefore run
                    // strictly one after another.
                    action.ExecuteAsync().ContinueWith(_ => _manualResetEvent.Set(), CancellationToken.None, TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Current);
                    _manualResetEvent.WaitOne();
                }
            }
            finally
            {
                // Reset in finally so that an exception inside the loop cannot leave the gate
                // closed for good.
                Interlocked.Exchange(ref _concurrentCount, 0L);
            }

            // An item enqueued after the last TryDequeue but before the reset would have seen its
            // own Run return early. This recheck starts a new loop for such an item.
            if (_queue.IsEmpty == false)
            {
                Task.Run(Run);
            }
        }

        /// <summary>
        /// The disconnect action is always allowed once invokable. Connect is allowed only while
        /// not connected. Every other action needs both a connection and an account.
        /// </summary>
        private bool CanExecute<TResult>(LanleDorAgentActionBase<TResult> action)
            where TResult : class
        {
            if (CanInvoke(action) == false)
            {
                return false;
            }

            if (action.GetType() == typeof(LanleDorAgentDisconnect))
            {
                return true;
            }

            var isConnected = _lanleDorAgentManager.IsConnected;

            if (action.GetType() == typeof(LanleDorAgentConnect))
            {
                return isConnected == false;
            }

            return isConnected && _lanleDorAgentManager.HasAccount;
        }
    }
}

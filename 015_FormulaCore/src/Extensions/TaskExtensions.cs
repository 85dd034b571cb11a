/*
 * Timeout and completion helpers for Task and TaskCompletionSource. Each WithTimeout races a
 * one-shot Timer against completion. Whichever sets the proxy source first wins, because both
 * sides use TrySet calls. The underlying task itself is never cancelled. TrySetFromTask copies a
 * finished task's outcome onto a completion source, and the generic WithTimeout uses it to pass on
 * the result, fault or cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Core.Extensions
{
    public static class TaskExtensions
    {
        public static Task<TResult> WithTimeout<TResult>(this Task<TResult> task, TimeSpan timeout)
        {
            var timeoutTaskCompletionSource = new TaskCompletionSource<TResult>(task.AsyncState);
            // A period of -1 ms makes the timer fire once, after timeout; when it fires, the proxy
            // is cancelled.
            var timer = new Timer(state =>
            {
                ((TaskCompletionSource<TResult>)state).TrySetCanceled();
            }, timeoutTaskCompletionSource, timeout, TimeSpan.FromMilliseconds(-1));

            // When the task finishes first, the timer is disposed so it cannot fire later. The
            // outcome is then copied onto the proxy; if the timeout already cancelled it, the copy
            // is ignored.
            task.ContinueWith(t =>
            {
                timer.Dispose();
                timeoutTaskCompletionSource.TrySetFromTask(t);
            }, TaskContinuationOptions.ExecuteSynchronously);

            return timeoutTaskCompletionSource.Task;
        }

        public static Task WithTimeout(this Task task, TimeSpan timeout)
        {
            var timeoutTaskCompletionSource = new TaskCompletionSource<bool>(task.AsyncState);
            var timer = new Timer(state =>
            {
                ((TaskCompletionSource<bool>)state).TrySetCanceled();
            }, timeoutTaskCompletionSource, timeout, TimeSpan.FromMilliseconds(-1));

            task.ContinueWith(t =>
            {
                timer.Dispose();
                // The proxy always succeeds when the task finishes first, even if the task faulted
                // or was cancelled. Only the timeout produces a cancelled proxy.
                timeoutTaskCompletionSource.TrySetResult(true);
            }, TaskContinuationOptions.ExecuteSynchronously);

            return timeoutTaskCompletionSource.Task;
        }

        public static bool TrySetFromTask<TResult>(this TaskCompletionSource<TResult> resultSetter, Task task)
        {
            switch (task.Status)
            {
                case TaskStatus.RanToCompletion:
                    // A non-generic task has no result, so default(TResult) is used.
                    return resultSetter.TrySetResult(task is Task<TResult> taskResult ? taskResult.Result : default(TResult));
                case TaskStatus.Faulted:
                    // Passing the inner exceptions keeps the proxy's AggregateException from
                    // wrapping another AggregateException.
                    return resultSetter.TrySetException(task.Exception.InnerExceptions);
                case TaskStatus.Canceled:
                    return resultSetter.TrySetCanceled();
                default:
                    // Calling this on a task that is still running or waiting throws.
                    throw new InvalidOperationException("The task was not completed.");
            }
        }

        public static bool TrySetFromTask<TResult>(this TaskCompletionSource<TResult> resultSetter, Task<TResult> task)
        {
            return TrySetFromTask(resultSetter, (Task)task);
        }

        public static Task<T> FromResult<T>(T value)
        {
            var tcs = new TaskCompletionSource<T>();
            tcs.SetResult(value);
            return tcs.Task;
        }

        public static TaskCompletionSource<TResult> WithTimeout<TResult>(this TaskCompletionSource<TResult> taskCompletionSource, TimeSpan timeout)
        {
            return WithTimeout(taskCompletionSource, timeout, null);
        }

        public static TaskCompletionSource<TResult> WithTimeout<TResult>(this TaskCompletionSource<TResult> taskCompletionSource, TimeSpan timeout, Action cancelled)
        {
            // The variable is declared before the timer is created so the callback can dispose its
            // own timer.
            var timer = (Timer)null;
            timer = new Timer(_ =>
            {
                timer.Dispose();
                // The callback also runs when the task has already faulted or been cancelled. In
                // that case TrySetCanceled has no effect, but the cancelled action is still
                // invoked.
                if (taskCompletionSource.Task.Status != TaskStatus.RanToCompletion)
                {
                    taskCompletionSource.TrySetCanceled();
                    cancelled?.Invoke();
                }
            }, null, timeout, TimeSpan.FromMilliseconds(-1));

            // Returns the same source so callers can chain setup calls.
            return taskCompletionSource;
        }

        public static void TrySetResultAsync<TResult>(this TaskCompletionSource<TResult> taskCompletionSource, TResult result)
        {
            // The result is set on a thread-pool task, so continuations that run synchronously do
            // not run on the caller's thread. The call returns before the result is set.
            Task.Factory.StartNew(() => taskCompletionSource.TrySetResult(result), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }
    }
}

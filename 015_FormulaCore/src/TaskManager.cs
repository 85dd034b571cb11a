/*
 * Runs submitted work one item at a time, in submission order, on a background task. Each RunAsync
 * wraps its work in a queued delegate bound to a TaskCompletionSource and returns that source's
 * Task. The caller that switches _isRunning from 0 to 1 starts the drain loop, which awaits each
 * delegate until the queue is empty.
 */
using Formula.Core.Extensions;
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Core
{
  /// <summary>
  /// 순차적으로 작업을 실행하는 작업 관리자입니다.
  /// </summary>
  public class TaskManager
  {
    readonly ConcurrentQueue<Func<Task>> _queue = new ConcurrentQueue<Func<Task>>();
    /// <summary>
    /// 0 means no drain loop is active and 1 means one is. The flag is changed only through
    /// Interlocked.
    /// </summary>
    int _isRunning;

    /// <summary>
    /// 작업을 수행 요청합니다.
    /// </summary>
    /// <param name="action">수행할 작업</param>
    /// <param name="timeout">제한 시간(초)</param>
    public Task<T> RunAsync<T>(Func<T> action, int timeout = 0)
    {
      if (action is null)
        throw new ArgumentNullException(nameof(action));

      // action runs inside the queued delegate, so an exception it throws is caught in InvokeAsync
      // and set on the returned task.
      return RunCoreAsync(() => Task.FromResult(action()), timeout);
    }

    /// <summary>
    /// 작업을 수행 요청합니다.
    /// </summary>
    /// <param name="action">수행할 작업</param>
    /// <param name="timeout">제한 시간(초)</param>
    public Task RunAsync(Action action, int timeout = 0)
    {
      if (action is null)
        throw new ArgumentNullException(nameof(action));

      // The bool result is discarded and exists only to reuse the generic path.
      return RunCoreAsync<bool>(() =>
      {
        action();
        return Task.FromResult(true);
      }, timeout);
    }

    /// <summary>
    /// 작업을 수행 요청합니다.
    /// </summary>
    /// <param name="action">수행할 작업</param>
    /// <param name="timeout">제한 시간(초)</param>
    public Task<T> RunAsync<T>(Func<Task<T>> action, int timeout = 0)
    {
      if (action is null)
        throw new ArgumentNullException(nameof(action));

      return RunCoreAsync(action, timeout);
    }

    Task<T> RunCoreAsync<T>(Func<Task<T>> action, int timeout)
    {
      var taskCompletionSource = new TaskCompletionSource<T>();
      CancellationTokenSource cts = null;
      if (timeout > 0)
      {
        cts = new CancellationTokenSource();
        // The callback cancels the token. That token is checked only before work starts, so
        // running work is never interrupted.
        taskCompletionSource.WithTimeout(TimeSpan.FromSeconds(timeout), () => cts.Cancel());
      }

      _queue.Enqueue(() => InvokeAsync(taskCompletionSource, action, cts?.Token));
      // The item is enqueued before this check, so either the active loop or a newly started one
      // will see it.
      if (Interlocked.CompareExchange(ref _isRunning, 1, 0) == 0)
        Task.Run(new Func<Task>(RunCoreAsync));
      return taskCompletionSource.Task;
    }

    async Task InvokeAsync<T>(TaskCompletionSource<T> taskCompletionSource, Func<Task<T>> action, CancellationToken? cancellationToken)
    {
      try
      {
        if (cancellationToken?.IsCancellationRequested == true)
          return;

        var result = await action().ConfigureAwait(false);
        taskCompletionSource.TrySetResult(result);
      }
      catch (Exception e)
      {
        // The Try variants do not throw if the task has already completed.
        taskCompletionSource.TrySetException(e);
      }
    }

    async Task RunCoreAsync()
    {
      do
      {
        while (_queue.TryDequeue(out var action))
          await action().ConfigureAwait(false);

        // After the flag is cleared, the loop checks the queue again. An item enqueued just before
        // the reset may have seen the flag at 1 and started no loop, so this loop takes the flag
        // back and continues. If another caller took the flag first, this loop exits.
        Interlocked.Exchange(ref _isRunning, 0);
      } while (!_queue.IsEmpty && Interlocked.CompareExchange(ref _isRunning, 1, 0) == 0);
    }
  }
}

/*
 * Gives async code mutual exclusion through a semaphore with a single slot. LockAsync waits for
 * that slot and returns a handle, and disposing the handle frees the slot, so callers hold the
 * lock inside a using block.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Core
{
  public sealed class AsyncLock : IDisposable
  {
    readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
    bool _disposed;

    public void Dispose()
    {
      if (!_disposed)
      {
        _semaphoreSlim.Dispose();
        _disposed = true;
      }
    }

    /// <summary>
    /// 락 상태에서 Dispose될 때까지 동기화를 보장합니다.
    /// 지정된 세마포어가 Release되면, 락 상태는 해제됩니다.
    /// </summary>
    public async Task<IDisposable> LockAsync()
    {
      await _semaphoreSlim.WaitAsync().ConfigureAwait(false);
      return new Handler(_semaphoreSlim);
    }

    sealed class Handler : IDisposable
    {
      readonly SemaphoreSlim _semaphoreSlim;
      bool _disposed;

      public Handler(SemaphoreSlim semaphoreSlim)
      {
        _semaphoreSlim = semaphoreSlim;
      }

      public void Dispose()
      {
        // This guard makes repeated Dispose calls release only once. A second Release would either
        // throw SemaphoreFullException or free a slot now held by another caller.
        if (!_disposed)
        {
          _semaphoreSlim.Release();
          _disposed = true;
        }
      }
    }
  }
}

using System;
using System.Threading.Tasks;

namespace Formula.States.Channels
{
    /// <summary>
    /// Wraps queued work; the task is true when the work ran and false when the request was
    /// cancelled.
    /// </summary>
    public class ChannelRequest
    {
        private readonly Func<Task> _action;
        private readonly TaskCompletionSource<bool> _taskCompletionSource;

        public ChannelRequest(Func<Task> action)
        {
            _action = action ?? throw new ArgumentNullException(nameof(action));
            _taskCompletionSource = new TaskCompletionSource<bool>();
        }

        public Task Task => _taskCompletionSource.Task;

        public async Task InvokeAsync()
        {
            try
            {
                await _action.Invoke().ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // If the action throws, the task carries the exception so anyone awaiting it does
                // not wait for ever, and the queue goes on with the next request.
                _taskCompletionSource.TrySetException(ex);
                return;
            }
            _taskCompletionSource.TrySetResult(true);
        }

        public void Cancel()
        {
            // TrySet means cancelling after completion, or twice, has no effect.
            _taskCompletionSource.TrySetResult(false);
        }
    }
}

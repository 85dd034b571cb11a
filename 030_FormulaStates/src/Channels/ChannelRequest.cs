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
            await _action.Invoke().ConfigureAwait(false);
            // If the action throws, the task is never completed and anyone awaiting it waits for
            // ever.
            _taskCompletionSource.TrySetResult(true);
        }

        public void Cancel()
        {
            // TrySet means cancelling after completion, or twice, has no effect.
            _taskCompletionSource.TrySetResult(false);
        }
    }
}

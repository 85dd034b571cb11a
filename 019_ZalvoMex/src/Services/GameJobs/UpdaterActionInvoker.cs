/*
 * Runs one updater action and waits up to 30 seconds for one of the given event types to confirm
 * it. It subscribes in its constructor, so it must be created before the action runs and disposed
 * afterwards, which unsubscribes.
 */
using Formula.Updaters;
using Formula.Updaters.Events;
using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.GameJobs
{
    public sealed class UpdaterActionInvoker : IDisposable
    {
        private static readonly TimeSpan _invokeTimeout = TimeSpan.FromSeconds(30);

        private readonly Func<IUpdater, Task<bool>> _action;

        private readonly UpdaterEventType[] _completedTypes;

        private readonly TaskCompletionSource<bool> _tcs;

        private readonly IUpdater _updater;

        public UpdaterActionInvoker(IUpdater updater, Func<IUpdater, Task<bool>> action, params UpdaterEventType[] completedTypes)
        {
            _updater = updater;
            _action = action;
            _completedTypes = completedTypes;
            // RunContinuationsAsynchronously keeps the awaiting code from running inside the
            // updater's event handler.
            _tcs = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _updater.UpdaterEventReceived += OnUpdaterEventReceived;
        }

        /// <summary>
        /// False when the action is refused or no completion event comes in time.
        /// </summary>
        public async Task<bool> InvokeAsync()
        {
            if (!await _action(_updater).ConfigureAwait(false))
            {
                return false;
            }

            // Example: if the action returns true but no confirming event arrives within 30
            // seconds, InvokeAsync returns false.
            var completed = await Task.WhenAny(_tcs.Task, Task.Delay(_invokeTimeout)).ConfigureAwait(false);
            return completed == _tcs.Task && _tcs.Task.Result;
        }

        private void OnUpdaterEventReceived(object sender, UpdaterEventArgs e)
        {
            if (Array.IndexOf(_completedTypes, e.EventType) >= 0)
            {
                // TrySetResult ignores every event after the first confirming one, and any event
                // after Dispose.
                _tcs.TrySetResult(true);
            }
        }

        public void Dispose()
        {
            _updater.UpdaterEventReceived -= OnUpdaterEventReceived;
            _tcs.TrySetResult(false);
        }
    }
}

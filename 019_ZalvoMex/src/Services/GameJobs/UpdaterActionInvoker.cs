using Formula.Updaters;
using Formula.Updaters.Events;
using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Runs an updater action and waits for one of the completion event types, or fails after 30
    /// seconds.
    /// </summary>
    public sealed class UpdaterActionInvoker : IDisposable
    {
        private static readonly TimeSpan _invokeTimeout = TimeSpan.FromSeconds(30);

        private readonly Func<IUpdater, Task<bool>> _action;

        private readonly UpdaterEventType[] _completedTypes;

        /// <summary>
        /// Completed by the first matching event or by the timeout.
        /// </summary>
        private readonly TaskCompletionSource<bool> _tcs;

        private readonly IUpdater _updater;
    }
}

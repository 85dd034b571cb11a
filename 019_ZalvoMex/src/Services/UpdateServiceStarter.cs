using System;
using System.Threading;
using System.Threading.Tasks;

using Formula.Services.Log.Handlers;

using ZalvoMex.Handlers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Starts and stops the update, module and game services as one unit.
    /// </summary>
    public class UpdateServiceStarter : IDisposable
    {
        /// <summary>
        /// Seconds to wait for services to stop before going on.
        /// </summary>
        private const int WaitStopServiceTimeout = 3;

        private readonly GameAutoService _gameAutoService;
        private readonly IGameRequestService _gameRequestService;
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IGameStatusRefreshService _gameStatusRefreshService;
        /// <summary>
        /// Serialises start and stop so they do not overlap.
        /// </summary>
        private readonly object _lock;
        private readonly ILogHandler _logHandler;
        private readonly IModuleService _moduleService;
        private readonly IModuleStateHandler _moduleStateHandler;
        private readonly ModuleUpdateHandlerManager _moduleUpdateHandlerManager;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly ISelfUpdateService _selfUpdateService;
        private readonly IUpdateCenterTaskHandler _updateCenterTaskHandler;

        private bool _disposed;
        /// <summary>
        /// Only one start can be in progress; the cancellation source stops it.
        /// </summary>
        private bool _isStarted;
        private IDisposable _purpleMajorUpdateDisposable;
        /// <summary>
        /// Cancels a start still running when a stop is requested.
        /// </summary>
        private CancellationTokenSource _startCancellationSource;
        /// <summary>
        /// Callers await these tasks to know when start or stop has finished.
        /// </summary>
        private TaskCompletionSource<bool> _startTaskCompletionSource;
        private TaskCompletionSource<bool> _stopTaskCompletionSource;

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _startCancellationSource?.Cancel();
            _startCancellationSource?.Dispose();
            _purpleMajorUpdateDisposable?.Dispose();
        }
    }
}

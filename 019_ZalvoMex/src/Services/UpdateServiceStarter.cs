/*
 * Runs the work that follows sign-in, one run at a time, guarded by a lock and the _isStarted
 * flag. StartAsync runs the sequence on a background task and returns a task that gives true
 * unless the run was cancelled or threw. A second call while started gets the same task. StopAsync
 * cancels the run, stops game requests and the self update, waits at most three seconds, then
 * clears the module service.
 */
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
    public class UpdateServiceStarter : IDisposable
    {
        /// <summary>
        /// Seconds StopAsync waits for the start and the self update before going on regardless.
        /// </summary>
        private const int WaitStopServiceTimeout = 3;

        private readonly GameAutoService _gameAutoService;
        private readonly IGameRequestService _gameRequestService;
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IGameStatusRefreshService _gameStatusRefreshService;
        /// <summary>
        /// Guards _isStarted and the start's token and completion source, so start and stop never
        /// interleave their setup.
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
        private bool _isStarted;
        private IDisposable _purpleMajorUpdateDisposable;
        private CancellationTokenSource _startCancellationSource;
        private TaskCompletionSource<bool> _startTaskCompletionSource;
        private TaskCompletionSource<bool> _stopTaskCompletionSource;

        public UpdateServiceStarter(GameAutoService gameAutoService, IGameRequestService gameRequestService, IGamePlayManager gamePlayManager,
            IGameStatusRefreshService gameStatusRefreshService, ILogHandler logHandler, IModuleService moduleService, IModuleStateHandler moduleStateHandler,
            ModuleUpdateHandlerManager moduleUpdateHandlerManager, SelfUpdateContext selfUpdateContext, ISelfUpdateService selfUpdateService,
            IUpdateCenterTaskHandler updateCenterTaskHandler)
        {
            _gameAutoService = gameAutoService;
            _gameRequestService = gameRequestService;
            _gamePlayManager = gamePlayManager;
            _gameStatusRefreshService = gameStatusRefreshService;
            _logHandler = logHandler;
            _moduleService = moduleService;
            _moduleStateHandler = moduleStateHandler;
            _moduleUpdateHandlerManager = moduleUpdateHandlerManager;
            _selfUpdateContext = selfUpdateContext;
            _selfUpdateService = selfUpdateService;
            _updateCenterTaskHandler = updateCenterTaskHandler;
            _lock = new object();
        }

        /// <summary>
        /// The start after sign-in: the module service is made ready and its modules are brought up
        /// to date, each game reads its status (the update centre lists those behind the update
        /// server), the game requests (links, second starts) waiting are handled, then the
        /// launcher's own update runs. A start asked while one runs gives the running one.
        /// </summary>
        public Task<bool> StartAsync()
        {
            lock (_lock)
            {
                // While started, the running or finished start's task is returned, so callers
                // share one result; after StopAsync a new start can begin.
                if (_isStarted)
                    return _startTaskCompletionSource.Task;
                _isStarted = true;
                _startCancellationSource = new CancellationTokenSource();
                _startTaskCompletionSource = new TaskCompletionSource<bool>();
            }

            // A local copy, so this run completes its own source even if a later start replaces
            // the field.
            var completion = _startTaskCompletionSource;
            // The background task is not awaited. Its outcome reaches the caller only through
            // completion, and exceptions are caught inside.
            Task.Run(async () =>
            {
                try
                {
                    _moduleService.Initialize();
                    // Module updates run in the background; a failure is only logged and does not
                    // fail the start.
                    _ = _moduleService.StartUpdateAllAsync()
                        .ContinueWith(t => _logHandler.WriteException(t.Exception, "[UpdateServiceStarter] module update failed"), TaskContinuationOptions.OnlyOnFaulted);
                    // Only this step takes the cancellation token; the steps after it run once
                    // begun.
                    await _gameStatusRefreshService.RefreshGameStatusAllAsync(_startCancellationSource.Token).ConfigureAwait(false);
                    _gameRequestService.Start();
                    var updateService = await _selfUpdateService.StartAsync().ConfigureAwait(false);
                    _logHandler.WriteLog($"[UpdateServiceStarter] started, self update: {updateService?.SelfUpdateType.ToString() ?? "none"}");
                    // A run that finishes after a stop request reports false.
                    completion.TrySetResult(!_startCancellationSource.IsCancellationRequested);
                }
                catch (Exception e)
                {
                    _logHandler.WriteException(e, "[UpdateServiceStarter] start failed");
                    // Any failure, including a cancelled status refresh, completes with false
                    // rather than a faulted task.
                    completion.TrySetResult(false);
                }
            });
            return completion.Task;
        }

        /// <summary>
        /// Stops a start still running and the launcher's update, waiting at most the stop timeout.
        /// </summary>
        public async Task StopAsync()
        {
            Task start;
            lock (_lock)
            {
                // A stop without a start does nothing.
                if (!_isStarted)
                    return;
                // _isStarted is reset at once, so a StartAsync during the wait below begins a new
                // run.
                _isStarted = false;
                _startCancellationSource?.Cancel();
                _gameRequestService.Stop();
                start = _startTaskCompletionSource.Task;
                _stopTaskCompletionSource = new TaskCompletionSource<bool>();
            }

            // Waits for both the start and the self update to end, or for the timeout, whichever
            // comes first; a timeout is not reported.
            await Task.WhenAny(Task.WhenAll(start, _selfUpdateService.StopAsync()), Task.Delay(TimeSpan.FromSeconds(WaitStopServiceTimeout))).ConfigureAwait(false);
            // Runs after the wait whether or not the timeout was reached.
            _moduleService.Clear();
            _stopTaskCompletionSource.TrySetResult(true);
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            // Dispose cancels a running start but does not stop game requests or the self update;
            // StopAsync does that.
            _startCancellationSource?.Cancel();
            _startCancellationSource?.Dispose();
            _purpleMajorUpdateDisposable?.Dispose();
        }
    }
}

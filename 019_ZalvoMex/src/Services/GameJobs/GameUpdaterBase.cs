/*
 * Base of the update-style jobs. It builds the game's updater, subscribes to its events, and turns
 * them into throttled progress, a Playable result on finish, or a mapped error result. Pause,
 * resume and cancel act on the same updater; pause and cancel wait for the updater's confirming
 * event through UpdaterActionInvoker. Subclasses choose what the updater starts, the status
 * reported while it runs, and the error mapper. Initialize must run before StartCoreAsync, and the
 * event subscription is removed on finish, error, cancel or a refused start.
 */
using Formula.Services.Log.Extensions;
using Formula.Storage;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Formula.States.Data;

namespace ZalvoMex.Services.GameJobs
{
    public abstract class GameUpdaterBase
        : GameProcessorBase<GameUpdateContext, GameStateProgress, GameStateResult>
    {
        /// <summary>
        /// Example: with progress events 50 ms apart, one is sent about every 200 ms; the ones
        /// between are held in _lastProgress, each replaced by the next.
        /// </summary>
        private const int ProgressEventIntervalMilliseconds = 200;
        
        private readonly IManager<IUpdater> _updaterManager;

        private IUpdater _updater;

        /// <summary>
        /// The newest progress not yet sent, or null once it has gone out; the finish event sends
        /// it so the final figures are not lost.
        /// </summary>
        private GameStateProgress _lastProgress;

        /// <summary>
        /// Starts at construction time, so progress arriving within the first interval after the
        /// job is built is held back.
        /// </summary>
        private DateTime _lastEventTime = DateTime.Now;

        /// <summary>
        /// The download's progress as last heard, which a pause and a resume report again.
        /// </summary>
        private double _totalProgress;

        private bool _hasGreenFrogEvent = false;

        private bool _isPreparing;

        private Stopwatch _stopwatch;

        private TinyUpdateMode _tinyUpdateMode = TinyUpdateMode.None;
        
        private ulong _totalDownloadBytes;

        private ulong _totalWriteBytes;

        private ulong _totalDiffBytes;

        private GameUpdateContext _gameUpdateContext;

        protected abstract ErrorMapperBase ErrorMapper { get; }

        protected GameUpdaterBase(ILogHandler logHandler = null, IManager<IUpdater> updaterManager = null) : base(logHandler)
        {
            _updaterManager = updaterManager;
        }

        /// <summary>
        /// The status the game moves to while the update runs.
        /// </summary>
        protected virtual GameServiceStatus UpdatingStatus => GameServiceStatus.Updating;

        /// <summary>
        /// Runs the game's updater (one per game, made on first use) on the game's update server. A
        /// start the updater refuses ends the job with an error.
        /// </summary>
        protected override async Task<bool> StartCoreAsync()
        {
            // The updater is kept per game id in the manager, so a later job for the same game
            // reuses it; its configuration is rebuilt from the game on each start.
            _updater = _updaterManager.GetOrAdd(GameId, () => new Updater(TinyUpdaterFactory.Create(LogHandler, UpdateLogLevel.Info), LogHandler));
            new UpdaterDirector(new UpdaterBuilder(_updater)).Build(Game);
            // Subscribed before starting, so events raised during the start itself are not missed.
            _updater.UpdaterEventReceived += OnUpdaterEventReceived;
            if (await StartUpdaterAsync(_updater).ConfigureAwait(false))
            {
                return true;
            }

            // Unsubscribed when the start is refused, because the updater is shared per game and
            // later events must not reach this finished job.
            _updater.UpdaterEventReceived -= OnUpdaterEventReceived;
            OnCompleted(new GameStateResult(GameId, new StateJobError("The updater did not start.")));
            return false;
        }

        /// <summary>
        /// An update; a forced one fetches every file again.
        /// </summary>
        protected virtual Task<bool> StartUpdaterAsync(IUpdater updater) =>
            updater.StartUpdateAsync(Game, UpdateRequestInfo.Empty, _gameUpdateContext?.IsForceUpdate == true);

        protected override void Initialize(GameUpdateContext context)
        {
            base.Initialize(context);
            _gameUpdateContext = context;
        }

        protected override async Task<bool> CancelCoreAsync(bool force)
        {
            // Before StartCoreAsync there is no updater, so the cancel reports failure.
            if (_updater == null)
            {
                return false;
            }

            // Unsubscribed before stopping, so the stop's events do not end the job through
            // OnUpdaterEvent; the invoker listens for Stop itself.
            _updater.UpdaterEventReceived -= OnUpdaterEventReceived;
            // Disposing the invoker removes its handler and ends any wait still pending with
            // false.
            using (var invoker = new UpdaterActionInvoker(_updater, u => u.StopUpdateAsync(), UpdaterEventType.Stop))
            {
                return await invoker.InvokeAsync().ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A paused update reports its game paused at its progress, a resumed one updating again.
        /// </summary>
        protected override async Task<bool> PauseCoreAsync()
        {
            if (_updater == null)
            {
                return false;
            }

            using (var invoker = new UpdaterActionInvoker(_updater, u => u.PauseUpdateAsync(), UpdaterEventType.Pause))
            {
                var paused = await invoker.InvokeAsync().ConfigureAwait(false);
                if (paused)
                {
                    // Reported at the last known download progress, so the progress shown stays
                    // where it was while paused.
                    OnProgressChanged(new GameStateProgress(GameId, _totalProgress, GameServiceStatus.UpdatePaused));
                }
                return paused;
            }
        }

        protected override async Task<bool> ResumeCoreAsync()
        {
            // Unlike pause and cancel, resume waits for no event; the updater's returned bool
            // alone decides the outcome.
            var resumed = _updater != null && await _updater.ResumeUpdateAsync().ConfigureAwait(false);
            if (resumed)
            {
                OnProgressChanged(new GameStateProgress(GameId, _totalProgress, UpdatingStatus));
            }
            return resumed;
        }

        /// <summary>
        /// Progress goes out at most once per interval; the newest held back is sent before the
        /// job ends. An error ends the job with the mapped message and frees the updater.
        /// </summary>
        protected virtual void OnUpdaterEvent(UpdaterEventArgs e)
        {
            switch (e.EventType)
            {
                case UpdaterEventType.Update:
                case UpdaterEventType.Download:
                    // Update and Download events both carry download figures; the total is kept
                    // for the pause and resume reports.
                    _totalProgress = e.UpdateProgressInfo.GetTotalDownloadProgress();
                    ReportProgress(new GameStateProgress(GameId, _totalProgress, UpdatingStatus, e.UpdateProgressInfo));
                    break;
                case UpdaterEventType.Finish:
                    // Unsubscribed first, so no further updater event can follow the completion.
                    _updater.UpdaterEventReceived -= OnUpdaterEventReceived;
                    if (_lastProgress != null)
                    {
                        // Sent directly, skipping the throttle, so the newest held progress goes
                        // out before the Playable result.
                        OnProgressChanged(_lastProgress);
                    }
                    OnCompleted(new GameStateResult(GameId, GameServiceStatus.Playable));
                    break;
                case UpdaterEventType.Error:
                    _updater.UpdaterEventReceived -= OnUpdaterEventReceived;
                    // The stop is started but not awaited; the job ends at once with the error.
                    _ = _updater.StopUpdateAsync();
                    // Example: with no mapper, or a mapper returning null for the code, the
                    // updater's own message is used.
                    var message = ErrorMapper?.GetErrorMessage(e.Error.Code) ?? e.Error.Message;
                    OnCompleted(new GameStateResult(GameId, new StateJobError(message, e.Error.Code, e.UpdateException)));
                    break;
            }
        }

        private void OnUpdaterEventReceived(object sender, UpdaterEventArgs e) => OnUpdaterEvent(e);

        private void ReportProgress(GameStateProgress progress)
        {
            _lastProgress = progress;
            // Within the interval the progress is only kept. A later event past the interval sends
            // its own newer progress, and the finish sends whatever is still held.
            if ((DateTime.Now - _lastEventTime).TotalMilliseconds < ProgressEventIntervalMilliseconds)
            {
                return;
            }

            _lastEventTime = DateTime.Now;
            // Cleared because this progress goes out now, so the finish has nothing stale to
            // resend.
            _lastProgress = null;
            OnProgressChanged(progress);
        }
    }
}

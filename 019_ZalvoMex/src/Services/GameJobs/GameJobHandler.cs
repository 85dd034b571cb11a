/*
 * Adapts a state job's progress and completion calls to the app's callbacks for status change,
 * progress, completion and error, each of them optional. It remembers the last status seen, so the
 * change callback fires only on a transition. Every outgoing object is tagged with the game id,
 * user code, update mode and request type given at construction. A lock guards the shared fields
 * because progress and completion can arrive on different threads. The callbacks themselves are
 * awaited outside the lock.
 */
using Formula.Data.GameServices;
using Formula.Data.Models;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using System;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using Formula.States.Data;
using Formula.States.Extensions;

namespace ZalvoMex.Services.GameJobs
{
    public class GameJobHandler<TProgress, TResult>
        where TProgress : GameStateProgress, new()
        where TResult : GameStateResult
    {
        private readonly Func<GameJobState, Task> _changeAction;

        private readonly Func<GameJobResult, Task> _completedAction;

        private readonly Func<GameJobResult, Task> _errorAction;
       
        private readonly object _lock = new object();

        private readonly Func<GameJobProgress, Task> _progressAction;

        /// <summary>
        /// False keeps the status-change callback but drops every progress callback.
        /// </summary>
        private readonly bool _useProgress;

        private TProgress _currentProgress;

        private bool _isStarted;

        /// <summary>
        /// Starts at None, so the first progress with any other status fires the change callback.
        /// Completion sets it to the result's status, so a later progress with that same status
        /// does not fire the callback again.
        /// </summary>
        private GameServiceStatus _lastGameServiceStatus;

        /// <summary>
        /// The order handed to GameJobResult with each completion.
        /// </summary>
        private readonly int _order;

        /// <summary>
        /// This job's share of the overall progress, in percent; GameJobProgress scales the job's
        /// own progress by it.
        /// </summary>
        private readonly int _percentage;

        private readonly string _gameId;

        private readonly string _userCode;

        private readonly UpdateMode _updateMode;
        
        private readonly UpdateRequestType _updateRequestType;

        public GameJobHandler(string gameId, string userCode, Func<GameJobState, Task> changeAction, Func<GameJobProgress, Task> progressAction,
            Func<GameJobResult, Task> completedAction, Func<GameJobResult, Task> errorAction, bool useProgress = true, int order = 0, int percentage = 100,
            UpdateMode updateMode = default, UpdateRequestType updateRequestType = default)
        {
            _gameId = gameId;
            _userCode = userCode;
            _changeAction = changeAction;
            _progressAction = progressAction;
            _completedAction = completedAction;
            _errorAction = errorAction;
            _useProgress = useProgress;
            _order = order;
            _percentage = percentage;
            _updateMode = updateMode;
            _updateRequestType = updateRequestType;
            _lastGameServiceStatus = GameServiceStatus.None;
        }

        public string GameId => _gameId;

        public UpdateMode UpdateMode => _updateMode;

        public UpdateRequestType UpdateRequestType => _updateRequestType;

        /// <summary>
        /// Reports the status the progress moves to when it differs from the last one, then the
        /// progress itself.
        /// </summary>
        public async Task OnProgressAsync(TProgress progress)
        {
            bool changed;
            lock (_lock)
            {
                _isStarted = true;
                _currentProgress = progress;
                // Example: progress events with Updating, then Updating, then UpdatePaused fire
                // the change callback twice, once for the first Updating and once for
                // UpdatePaused.
                changed = progress.NextStatus != _lastGameServiceStatus;
                _lastGameServiceStatus = progress.NextStatus;
            }

            if (changed && _changeAction != null)
            {
                // The change callback runs before the progress callback, so listeners see the new
                // status before its first progress value.
                await _changeAction(new GameJobState(_gameId, progress.NextStatus, _userCode, _updateMode, _updateRequestType)).ConfigureAwait(false);
            }

            if (_useProgress && _progressAction != null)
            {
                await _progressAction(new GameJobProgress(_percentage, progress, _updateMode, _updateRequestType)).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A result with an error goes to the error callback, any other to the completion callback.
        /// A result still in processing (an error the channel has not failed yet) is not reported.
        /// </summary>
        public Task OnCompletedAsync(TResult result)
        {
            if (!result.JobStatus.IsCompleted())
            {
                return Task.CompletedTask;
            }

            lock (_lock)
            {
                // Resets the running state and stores the final status, so a later progress on the
                // same handler compares against that final status.
                _isStarted = false;
                _currentProgress = null;
                _lastGameServiceStatus = result.GameServiceStatus;
            }

            var jobResult = new GameJobResult(result, _order, _userCode, _updateMode, _updateRequestType);
            // HasError alone decides the route, so a result with an error never reaches the
            // completion callback.
            var action = result.HasError ? _errorAction : _completedAction;
            // A missing callback yields a completed task, so the caller always gets a task to
            // await.
            return action != null ? action(jobResult) : Task.CompletedTask;
        }
    }
}

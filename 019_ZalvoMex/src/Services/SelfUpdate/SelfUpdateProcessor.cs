/*
 * Drives one game's file update through an updater from the manager and turns the updater's event
 * stream into one true or false result, raising ProgressChanged with the total download progress
 * along the way. UpdateAsync builds the updater for the game, attaches a handler, starts the
 * update, then waits for a Finish, Stop or Error event or a cancel. It detaches the handler on
 * every path. The handler is kept in a field so the finally block can remove that same delegate.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 프로세서
    /// </summary>
    public class SelfUpdateProcessor
    {
        private readonly ILogHandler _logHandler;
        private readonly IManager<IUpdater> _updaterManager;
        private IUpdater _updater;

        private EventHandler<UpdaterEventArgs> _updaterEventHandler;

        public SelfUpdateProcessor(ILogHandler logHandler, IManager<IUpdater> updaterManager)
        {
            _logHandler = logHandler;
            _updaterManager = updaterManager;
        }

        /// <summary>
        /// Download progress of the running update, from 0 to 100.
        /// </summary>
        public event EventHandler<double> ProgressChanged;

        /// <summary>
        /// Updates the game's files through its updater; true when the updater finishes, false on
        /// its error, its stop or a cancel.
        /// </summary>
        public async Task<bool> UpdateAsync(Formula.Data.Models.Game game, CancellationToken cancellationToken)
        {
            // The lambda builds an info-level updater for the case where the manager must create
            // one for this game id.
            _updater = _updaterManager.GetOrAdd(game.GameId, () => new Updater(TinyUpdaterFactory.Create(_logHandler, UpdateLogLevel.Info), _logHandler));
            new UpdaterDirector(new UpdaterBuilder(_updater)).Build(game);
            // RunContinuationsAsynchronously keeps the code awaiting the result from running
            // inline on the updater's event thread when TrySetResult is called.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _updaterEventHandler = (sender, e) =>
            {
                // Update and Download events only report progress and never end the wait.
                if (e.EventType == UpdaterEventType.Update || e.EventType == UpdaterEventType.Download)
                    ProgressChanged?.Invoke(this, e.UpdateProgressInfo.GetTotalDownloadProgress());
                else if (e.EventType == UpdaterEventType.Finish)
                    completion.TrySetResult(true);
                else if (e.EventType == UpdaterEventType.Stop || e.EventType == UpdaterEventType.Error)
                    completion.TrySetResult(false);
            };
            // The handler is attached before the start, so no event raised during StartUpdateAsync
            // is missed.
            _updater.UpdaterEventReceived += _updaterEventHandler;
            try
            {
                // If the updater refuses to start, the method returns false at once without
                // waiting for events.
                if (!await _updater.StartUpdateAsync(game, UpdateRequestInfo.Empty).ConfigureAwait(false))
                    return false;
                // On cancel the wait ends as false and the updater is asked to stop without
                // awaiting that stop. If the token is already cancelled, Register runs the
                // callback immediately.
                using (cancellationToken.Register(() =>
                       {
                           completion.TrySetResult(false);
                           _ = _updater.StopUpdateAsync();
                       }))
                {
                    return await completion.Task.ConfigureAwait(false);
                }
            }
            finally
            {
                // Runs on refusal, completion and exceptions alike, so a reused updater never
                // calls a handler from an earlier run.
                _updater.UpdaterEventReceived -= _updaterEventHandler;
                _updaterEventHandler = null;
            }
        }
    }
}

/*
 * Adapts update events for one game ID into calls on optional delegates supplied at construction.
 * CanHandle compares a game ID with the stored one through EqualsOrdinalIgnoreCase, so a
 * dispatcher can route each event only to the handler for its game. Error, stop and finish each
 * call their own delegate and then the finally delegate. Pause and both progress events call only
 * their own delegate. A null delegate is skipped.
 */
namespace Formula.Agents.Handlers
{
    using System;
    using Formula.Agents.Models;
    using Formula.Core.Extensions;

    internal class UpdateEventHandler : IUpdateEventHandler
    {
        private readonly UpdateErrorDelegate _errorHandler;
        private readonly UpdateProgressDelegate _fileCheckProgressDelegate;
        private readonly Action _finallyDelegate;
        private readonly UpdateEventDelegate _finishedDelegate;
        private readonly string _gameId;
        private readonly UpdateEventDelegate _pausedDelegate;
        private readonly UpdateProgressDelegate _progressDelegate;
        private readonly UpdateEventDelegate _stoppedDelegate;

        internal UpdateEventHandler(
            string gameId,
            UpdateErrorDelegate errorHandler,
            UpdateEventDelegate stoppedDelegate,
            UpdateEventDelegate finishedDelegate,
            UpdateEventDelegate pausedDelegate,
            UpdateProgressDelegate progressDelegate,
            UpdateProgressDelegate fileCheckProgressDelegate,
            Action finallyDelegate)
        {
            _gameId = gameId;
            _errorHandler = errorHandler;
            _stoppedDelegate = stoppedDelegate;
            _finishedDelegate = finishedDelegate;
            _pausedDelegate = pausedDelegate;
            _progressDelegate = progressDelegate;
            _fileCheckProgressDelegate = fileCheckProgressDelegate;
            _finallyDelegate = finallyDelegate;
        }

        public bool CanHandle(string gameId)
        {
            return _gameId.EqualsOrdinalIgnoreCase(gameId);
        }

        public void OnError(string gameId, uint code, string message, string tag)
        {
            _errorHandler?.Invoke(gameId, code, message, tag);
            // Runs after the error delegate, so cleanup happens once the error has been reported.
            _finallyDelegate?.Invoke();
        }

        public void OnStop(string gameId, string tag)
        {
            _stoppedDelegate?.Invoke(gameId, tag);
            // Stop is terminal, so cleanup follows the stopped delegate.
            _finallyDelegate?.Invoke();
        }

        public void OnPause(string gameId, string tag)
        {
            // Pause does not call the finally delegate, so cleanup waits for a later stop, error
            // or finish.
            _pausedDelegate?.Invoke(gameId, tag);
        }

        public void OnUpdateProgress(string serviceNetwork, string gameId, string targetDirectory, ulong check, ulong total, string tag)
        {
            _progressDelegate?.Invoke(serviceNetwork, gameId, targetDirectory, check, total, tag);
        }

        public void OnFileCheckProgress(string serviceNetwork, string gameId, string targetDirectory, ulong check, ulong total, string tag)
        {
            // File-check progress uses its own delegate, separate from update progress.
            _fileCheckProgressDelegate?.Invoke(serviceNetwork, gameId, targetDirectory, check, total, tag);
        }

        public void OnFinished(string gameId, string tag)
        {
            _finishedDelegate?.Invoke(gameId, tag);
            // Finish is terminal, so cleanup follows the finished delegate.
            _finallyDelegate?.Invoke();
        }
    }
}

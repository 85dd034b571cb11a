/*
 * One progress event of a job: the game id and total progress from StateProgress, the status the
 * game moves to, and, for updates, the updater's progress figures. GameJobHandler compares
 * NextStatus across events to detect status changes.
 */
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.States.Data;
using Formula.Updaters;
using Formula.Updaters.Data;

namespace ZalvoMex.Services.GameJobs
{
    public class GameStateProgress : StateProgress
    {
        private GameProgressStatus _gameProgressStatus;

        private readonly UpdateProgressInfo _updateProgressInfo;

        private readonly UpdateProgressType _progressType;

        private readonly int _startIndex;

        private readonly int _selectCount;

        private GameServiceStatus _nextStatus;

        private bool _isError;
        
        private bool _isSkipped;

        /// <summary>
        /// Parameterless so that the type meets the new() constraint the job classes put on their
        /// progress type.
        /// </summary>
        public GameStateProgress()
        {
        }

        /// <summary>
        /// An update's progress carries its updater's figures (the sizes downloaded and to download).
        /// </summary>
        public GameStateProgress(string gameId, double totalProgress, GameServiceStatus nextStatus, UpdateProgressInfo updateProgressInfo = null) : base(gameId, totalProgress)
        {
            _nextStatus = nextStatus;
            _updateProgressInfo = updateProgressInfo;
        }

        public GameServiceStatus NextStatus => _nextStatus;

        public UpdateProgressInfo UpdateProgressInfo => _updateProgressInfo;
    }
}

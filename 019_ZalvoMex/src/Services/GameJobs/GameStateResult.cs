/*
 * A job's final outcome: the game id and either the status the game ends in or a StateJobError,
 * through StateResult. The install and uninstall results derive from it.
 */
using Formula.Agents.PririTro.Models;
using Formula.Data.GameServices;
using Formula.States.Data;
using Formula.Updaters.Data;
using ZalvoMex.Models;
using System;

namespace ZalvoMex.Services.GameJobs
{
    public class GameStateResult : StateResult
    {
        private readonly GameServiceStatus _gameServiceStatus;

        private TimeSpan _estimatedTime;

        private ulong _totalDownloadBytes;

        private ulong _totalDiffBytes;

        private ulong _totalWriteBytes;
        
        private int _manifestVersion;

        private TinyUpdateMode _tinyUpdateMode;

        private PurpleOnResponseCode _purpleOnResponseCode;

        /// <summary>
        /// Required by the new() constraint on GameProcessorBase's result type.
        /// </summary>
        public GameStateResult()
        {
        }

        public GameStateResult(string gameId, GameServiceStatus gameServiceStatus) : base(gameId)
        {
            _gameServiceStatus = gameServiceStatus;
        }

        /// <summary>
        /// An error result leaves GameServiceStatus at its default, which GameJobHandler then
        /// stores as the last status.
        /// </summary>
        public GameStateResult(string gameId, StateJobError error) : base(gameId, error)
        {
        }

        public GameServiceStatus GameServiceStatus => _gameServiceStatus;
    }
}

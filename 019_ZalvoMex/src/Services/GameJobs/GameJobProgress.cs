/*
 * Wraps one job's progress together with that job's share of the overall progress, its update mode
 * and its request type.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameJobProgress
    {
        /// <summary>
        /// Example: a job at 50 percent progress with a percentage of 40 contributes 50 × 40 / 100
        /// = 20 to the total.
        /// </summary>
        private readonly int _percentage;

        private readonly GameStateProgress _gameStateProgress;

        private readonly string _roomToken;

        private readonly UpdateMode _updateMode;

        private readonly UpdateRequestType _updateRequestType;

        public GameJobProgress(int percentage, GameStateProgress gameStateProgress, UpdateMode updateMode, UpdateRequestType updateRequestType)
        {
            _percentage = percentage;
            _gameStateProgress = gameStateProgress;
            _updateMode = updateMode;
            _updateRequestType = updateRequestType;
        }

        /// <summary>
        /// The job's own progress as its share of the overall progress.
        /// </summary>
        public double TotalProgress => _gameStateProgress.TotalProgress * _percentage / 100d;

        public GameStateProgress GameStateProgress => _gameStateProgress;
    }
}

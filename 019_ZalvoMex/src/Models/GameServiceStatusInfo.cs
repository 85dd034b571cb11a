/*
 * An immutable pair of a game's service status and its play status.
 */
using Formula.Data.GameServices;

namespace ZalvoMex.Models
{
    public sealed class GameServiceStatusInfo
    {
        private readonly GameServiceStatus _gameStatus;
        private readonly PlayStatus _playStatus;

        /// <summary>
        /// Both values are fixed here, and the class has no setters.
        /// </summary>
        public GameServiceStatusInfo(GameServiceStatus gameStatus, PlayStatus playStatus)
        {
            _gameStatus = gameStatus;
            _playStatus = playStatus;
        }

        public GameServiceStatus GameStatus => _gameStatus;

        public PlayStatus PlayStatus => _playStatus;
    }
}

/*
 * Holds an optional service status, a play status and a process-present flag.
 */
using Formula.Data.GameServices;

namespace ZalvoMex.Models
{
    public class GamePlayStatusInfo
    {
        private readonly GameServiceStatus? _gameStatus;
        private readonly PlayStatus _playStatus;
        private readonly bool _isContainsProcess;
    }
}

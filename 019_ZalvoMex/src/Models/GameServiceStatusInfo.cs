using Formula.Data.GameServices;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Service status and play status of a game, both required.
    /// </summary>
    public sealed class GameServiceStatusInfo
    {
        private readonly GameServiceStatus _gameStatus;
        private readonly PlayStatus _playStatus;
    }
}

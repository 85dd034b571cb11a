using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Pairs a game state result with its game id, update mode and request type.
    /// </summary>
    public class GameUserStateResult
    {
        private readonly GameStateResult _gameStateResult;
        private readonly string _gameId;
        private readonly UpdateMode _gameUpdateMode;
        private readonly UpdateRequestType _updateRequestType;
    }
}

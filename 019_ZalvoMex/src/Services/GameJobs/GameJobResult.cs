/*
 * A finished job's state plus its full result and its order. The game id and status come from the
 * GameStateResult; the user code, update mode and request type come from the handler.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameJobResult : GameJobState
    {
        private readonly GameStateResult _gameStateResult;

        private readonly int _order;

        public GameJobResult(GameStateResult gameStateResult, int order, string userCode, UpdateMode updateMode, UpdateRequestType updateRequestType)
            : base(gameStateResult.GameId, gameStateResult.GameServiceStatus, userCode, updateMode, updateRequestType)
        {
            _gameStateResult = gameStateResult;
            _order = order;
        }

        public GameStateResult GameStateResult => _gameStateResult;
    }
}

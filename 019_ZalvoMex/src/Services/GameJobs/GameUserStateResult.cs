/*
 * An immutable record pairing a game state result with its game id, update mode and request type.
 * IGamePlayStateHandler receives these to report run, update progress and update state.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUserStateResult
    {
        private readonly GameStateResult _gameStateResult;
        private readonly string _gameId;
        private readonly UpdateMode _gameUpdateMode;
        private readonly UpdateRequestType _updateRequestType;

        /// <summary>
        /// Values are stored as given, without null checks, and the read-only properties never
        /// change afterwards.
        /// </summary>
        public GameUserStateResult(GameStateResult gameStateResult, string gameId, UpdateMode gameUpdateMode, UpdateRequestType updateRequestType)
        {
            _gameStateResult = gameStateResult;
            _gameId = gameId;
            _gameUpdateMode = gameUpdateMode;
            _updateRequestType = updateRequestType;
        }

        public GameStateResult GameStateResult => _gameStateResult;

        public string GameId => _gameId;

        public UpdateMode GameUpdateMode => _gameUpdateMode;

        public UpdateRequestType UpdateRequestType => _updateRequestType;
    }
}

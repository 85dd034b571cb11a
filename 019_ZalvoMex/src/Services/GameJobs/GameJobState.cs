/*
 * The state of a game's job as passed to listeners: game id, service status, user code, update
 * mode and request type, each set once by the constructor. Only the game id and the status are
 * exposed.
 */
using Formula.Data.GameServices;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameJobState
    {
        /// <summary>
        /// The game whose job it is, so its status and its presenters can be told.
        /// </summary>
        private readonly string _gameId;

        private GameServiceStatus _gameServiceStatus;

        private readonly string _userCode;

        private readonly string _roomToken;

        private readonly UpdateMode _updateMode;

        private readonly UpdateRequestType _updateRequestType;

        private readonly bool _rollup;

        private readonly bool _force;

        public GameJobState(string gameId, GameServiceStatus gameServiceStatus, string userCode, UpdateMode updateMode, UpdateRequestType updateRequestType)
        {
            _gameId = gameId;
            _gameServiceStatus = gameServiceStatus;
            _userCode = userCode;
            _updateMode = updateMode;
            _updateRequestType = updateRequestType;
        }

        public string GameId => _gameId;

        public GameServiceStatus GameServiceStatus => _gameServiceStatus;
    }
}

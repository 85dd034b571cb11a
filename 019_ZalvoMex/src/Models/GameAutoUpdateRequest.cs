/*
 * A game request for automatic update that carries only a game id.
 */
namespace ZalvoMex.Models
{
    public class GameAutoUpdateRequest : IGameRequest
    {
        private readonly string _gameId;

        /// <summary>
        /// The id is stored as given. Null is not checked here.
        /// </summary>
        public GameAutoUpdateRequest(string gameId)
        {
            this._gameId = gameId;
        }

        public string GameId => this._gameId;
    }
}

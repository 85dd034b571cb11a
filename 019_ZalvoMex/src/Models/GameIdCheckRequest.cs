/*
 * A game request whose GameId is the similar game id passed in.
 */
namespace ZalvoMex.Models
{
    public class GameIdCheckRequest : IGameRequest
    {
        private readonly string _similarGameId;

        public GameIdCheckRequest(string similarGameId)
        {
            this._similarGameId = similarGameId;
        }

        /// <summary>
        /// Returns the similar id itself, so callers that read GameId see that id.
        /// </summary>
        public string GameId => this._similarGameId;
    }
}

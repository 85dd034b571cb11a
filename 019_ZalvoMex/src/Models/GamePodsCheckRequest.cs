/*
 * A game request identified by a game pod, with a region.
 */
using Formula.Data.Game;

namespace ZalvoMex.Models
{
    public class GamePodsCheckRequest : IGameRequest
    {
        private readonly GamePods _gamePod;
        private readonly string _region;

        public GamePodsCheckRequest(GamePods gamePod, string region)
        {
            this._gamePod = gamePod;
            this._region = region;
        }

        /// <summary>
        /// The enum member name serves as the id. An undefined enum value prints as its number.
        /// </summary>
        public string GameId => this._gamePod.ToString();

        public string Region => this._region;
    }
}

/*
 * Carries the game id that a PurpleTalkParameter comes from, as a plain settable string.
 */
using Newtonsoft.Json.Linq;
namespace ZalvoMex.Models.PurpleTalk
{

    public class FromInfo
    {
        private string _gameId;

        public string GameId
        {
            get
            {
                return this._gameId;
            }
            set
            {
                this._gameId = value;
            }
        }
    }
}

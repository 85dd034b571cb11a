/*
 * A cached entry of the user's games, holding a game id, a game pod and partner game info.
 */
using Formula.Data.Game;
using Formula.Services.Platform.Data.Partners;
using GameInfo = Formula.Services.Platform.Data.Partners.GameInfo;

using ReactiveUI;

namespace ZalvoMex.Models
{
    public sealed class MyGameCachedItem : ReactiveObject
    {
        private GameInfo _partnersGameInfo;
        private readonly string _gameId;
        private GamePods _myGamePod;

        /// <summary>
        /// Every argument is optional. With none, GameId is null, MyGamePod is the enum default and
        /// the partner info is null.
        /// </summary>
        public MyGameCachedItem(string gameId = null, GamePods myGamePod = default, GameInfo partnersGameInfo = null)
        {
            _gameId = gameId;
            _myGamePod = myGamePod;
            _partnersGameInfo = partnersGameInfo;
        }

        public GamePods MyGamePod => _myGamePod;

        public string GameId => _gameId;
    }
}

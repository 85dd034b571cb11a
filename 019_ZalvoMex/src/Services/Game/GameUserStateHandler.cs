using System.Linq;
using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 상태 핸들러
    /// </summary>
    public class GameUserStateHandler : IGameUserStateHandler
    {
        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;

        public GameUserStateHandler(IGameUserContext gameUserContext)
        {
            _gameUserContext = gameUserContext;
        }

        /// <summary>
        /// Without a user the status goes to every user of the game.
        /// </summary>
        public void SetGameServiceStatus(string gameId, GameServiceStatusInfo statusInfo, GameUser gameUser = null)
        {
            foreach (var user in gameUser != null ? new[] { gameUser } : _gameUserContext.AllGameUsers.Where(u => u.GameId == gameId).ToArray())
            {
                user.SetServiceStatus(statusInfo.GameStatus);
            }
        }

        public void SetGameUserPlayingStatus(GameUser gameUser, GameServiceStatus gameServiceStatus)
        {
            gameUser.SetPlayingStatus(gameServiceStatus);
        }
    }
}

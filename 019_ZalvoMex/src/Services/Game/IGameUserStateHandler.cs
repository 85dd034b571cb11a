using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 상태 핸들러 인터페이스
    /// </summary>
    public interface IGameUserStateHandler
    {
        /// <summary>
        /// 게임 서비스 상태 설정
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="statusInfo">게임 상태</param>
        /// <param name="gameUser">게임 사용자</param>
        void SetGameServiceStatus(string gameId, GameServiceStatusInfo statusInfo, GameUser gameUser = null);

        /// <summary>
        /// 게임 사용자 플레이 상태 설정
        /// </summary>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="gameServiceStatus">게임 서비스 상태</param>
        void SetGameUserPlayingStatus(GameUser gameUser, GameServiceStatus gameServiceStatus);
    }
}

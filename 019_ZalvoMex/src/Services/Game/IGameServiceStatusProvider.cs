using Formula.Data.Game;
using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 진행 상태값을 제공 인터페이스
    /// </summary>
    public interface IGameServiceStatusProvider
    {
        /// <summary>
        /// 레벨 업데이트 게임 서비스 상태
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="gameServiceStatus">게임 서비스 상태</param>
        /// <returns>클라이언트 상태</returns>
        GameServiceStatus GetStatusOnLevelUpdate(string gameId, GameUser gameUser, GameServiceStatus gameServiceStatus);

        /// <summary>
        /// 게임 상태 정보 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 상태 정보</returns>
        GameServiceStatusInfo GetContextStatusInfo(string gameId);

        /// <summary>
        /// 게임 사용자 상태 정보 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <returns>게임 상태 정보</returns>
        GameServiceStatusInfo GetGameUserStatusInfo(string gameId, GameUser gameUser = null);

        /// <summary>
        /// 점검 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>점검 여부</returns>
        Task<bool> IsMaintenanceAsync(string gameId);

        /// <summary>
        /// 게임 상태 정보 조회 (모듈 업데이트 만료 포함)
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="ignoreWorkingStatus">팟 상태 무시 여부</param>
        /// <param name="ignorePlayingStatus">게임 실행 상태 무시 여부</param>
        /// <param name="ignoreCheckingStatus">런처 실행 중 게임 검출 상태 무시 여부</param>
        /// <returns>게임 상태 정보</returns>
        Task<GameServiceStatusInfo> GetStatusInfoAsync(
            string gameId, 
            GameUser gameUser = null, 
            bool ignoreWorkingStatus = false,
            bool ignorePlayingStatus = false,
            GameServiceStatus? ignoreCheckingStatus = null);
    }
}

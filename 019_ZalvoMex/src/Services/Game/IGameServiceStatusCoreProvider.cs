using Formula.Data.GameServices;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 서비스 핵심 상태 제공: GameService에서 상요하며 검출 여부, 점검 여부, 업데이트 여부 확인
    /// </summary>
    public interface IGameServiceStatusCoreProvider
    {
        /// <summary>
        /// 게임 서비스 상태 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 서비스 상태</returns>
        Task<GameServiceStatus> GetAsync(string gameId);

        /// <summary>
        /// 점검 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>점검 여부</returns>
        Task<bool> IsMaintenanceAsync(string gameId);
    }
}

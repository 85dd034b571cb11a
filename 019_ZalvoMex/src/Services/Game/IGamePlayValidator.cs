using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Data.GameServices;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 검증자 인터페이스
    /// </summary>
    public interface IGamePlayValidator
    {
        /// <summary>
        /// 게임 파일 검증 완료 여부 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>파일 검증 여부</returns>
        Task<bool> GetIsValidFilesAsync(string gameId);

        /// <summary>
        /// 게임 점검 정책 권한 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>권한 여부</returns>
        Task<bool> HasGameMaintenanceRolesAsync(string gameId);

        /// <summary>
        /// 테스트 권한 확인
        /// </summary>
        /// <param name="appId">앱 아이디</param>
        /// <param name="roles">대상 권한 컬렉션</param>
        /// <returns>테스트 권한 포함 여부</returns>
        Task<bool> HasTestRoleAsync(string appId, params MyRoles[] roles);
    }
}

using ZalvoMex.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Data.GameServices;
using Formula.Data.Game;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 업데이트 가능 체크 메서드 재정의
    /// </summary>
    public interface IGameUpdatableService
    {
        /// <summary>
        /// 자동 업데이트 실행 대상 게임 컬렉션 추출
        /// </summary>
        /// <returns>자동 실행 대상 컬렉션</returns>
        IEnumerable<string> GetAutoUpdateGames();

        /// <summary>
        /// 자동 핫픽스 후 자동 실행 대상 게임 컬렉션 추출
        /// </summary>
        /// <returns>자동 실행 대상 컬렉션</returns>
        IEnumerable<string> GetUpdateRequiredGames();

        /// <summary>
        /// 게임 검출 상태 조회
        /// </summary>
        /// <param name="gameConfig">게임 설정</param>
        /// <returns>GameServiceStatus 결과</returns>
        Task<GameServiceStatus> GetGameCheckableStatusAsync(IGameConfig gameConfig);
    }
}

using Formula.Data.Models;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 인터페이스
    /// </summary>
    public interface IGameInfoService
    {
        /// <summary>
        /// 게임 클라이언트 경로 조회
        /// </summary>
        /// <param name="game">게임 객체</param>
        /// <param name="exeFileName">실행 파일명</param>
        /// <returns>게임 클라이언트 경로</returns>
        string GetGameClientPath(Formula.Data.Models.Game game, string exeFileName);

        /// <summary>
        /// 게임 정보 비동기 갱신
        /// </summary>
        /// <param name="game">게임 객체</param>
        Task UpdateGameInfoAsync(Formula.Data.Models.Game game);
    }
}

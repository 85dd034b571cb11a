using System.Threading;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 새로고침 서비스 인터페이스
    /// </summary>
    public interface IGameStatusRefreshService
    {
        /// <summary>
        /// 제품 업데이트 상태 갱신
        /// </summary>
        /// <param name="cancellationToken">작업 취소 토큰</param>
        Task RefreshGameStatusAllAsync(CancellationToken? cancellationToken = null);
    }
}

using System;
using ZalvoMex.Models;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 콘텐츠 컨트롤러 인터페이스
    /// </summary>
    public interface IGameContentsController : IDisposable
    {
        /// <summary>
        /// 컨트롤러 시작
        /// </summary>
        void Start();

        /// <summary>
        /// 컨트롤러 정지
        /// </summary>
        void Stop();

        /// <summary>
        /// 게임 실행 상태 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        Task UpdateGamePlayingStateAsync(string gameId);

        /// <summary>
        /// 비활성화 상태 갱신 구독
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        IDisposable SubscribeRefreshDisableStatus(string gameId);

        /// <summary>
        /// 진행 상태 컨텍스트 초기화
        /// </summary>
        /// <param name="updateStatusContext">전환 상태 컨텍스트</param>
        void InitializeProgressContext(IUpdateStatusContext updateStatusContext);
    }
}

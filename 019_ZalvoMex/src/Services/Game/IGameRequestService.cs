using ZalvoMex.Exceptions;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 요청 서비스 인터페이스
    /// </summary>
    public interface IGameRequestService
    {
        /// <summary>
        /// 요청 작업 대기
        /// </summary>
        /// <param name="request">실행 요청 객체</param>
        void Request(IGameRequest request);

        /// <summary>
        /// 자동 실행 동작 시작 
        /// </summary>
        void Start();

        /// <summary>
        /// 자동 실행 동작 정지
        /// </summary>
        void Stop();
    }
}

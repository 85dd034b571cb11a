using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services.UpdateCenter
{
    /// <summary>
    /// 업데이트 센터 태스크 핸들러
    /// </summary>
    public interface IUpdateCenterTaskHandler
    {
        /// <summary>
        /// 요청 여부
        /// </summary>
        bool IsRequesting { get; }

        /// <summary>
        /// 활성 여부
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// 업데이트 센터 리스트 변경 여부
        /// </summary>
        bool IsListChanging { get; set; }

        /// <summary>
        /// 강제 시작
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task ForceStartAsync(string gameId);

        /// <summary>
        /// 강제 업데이트
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task ForceUpdateAsync(string gameId);

        /// <summary>
        /// 강제 파일 체크
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task ForceCheckFilesAsync(string gameId);

        /// <summary>
        /// 강제 다시 설치
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task ForceInstallAsync(string gameId);

        /// <summary>
        /// 취소
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task CancelAsync(string gameId);

        /// <summary>
        /// 전체 취소
        /// </summary>
        Task CancelAllAsync();

        /// <summary>
        /// 일시 정지
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task PauseAsync(string gameId);

        /// <summary>
        /// 재시작
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task ResumeAsync(string gameId);

        /// <summary>
        /// 오류 발생
        /// </summary>
        /// <param name="gameId">게임ID</param>
        Task OccurUpdateErrorAsync(string gameId);

        /// <summary>
        /// 업데이트 시작
        /// </summary>
        /// <param name="updateRequestType">업데이트 요청 타입</param>
        /// <param name="gameIds">게임ID 리스트</param>
        Task StartUpdateAsync(UpdateRequestType updateRequestType, params string[] gameIds);

        /// <summary>
        /// 업데이트 센터 작업 태스크 중지
        /// </summary>
        Task StopUpdateCenterTaskAsync();
    }
}

using ZalvoMex.Services.Agent;
using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 실행 매니저 인터페이스
    /// </summary>
    public interface IGamePlayManager
    {
        /// <summary>
        /// 일반 업데이트/설치 작업 시작
        /// </summary>
        /// <param name="userId">서브 사용자 아이디</param>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="updateRequestType">업데이트 요청 타입</param>
        Task StartCheckFilesAsync(string userId, string gameId, UpdateRequestType updateRequestType);

        /// <summary>
        /// 게임 설치
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="updateRequestType">업데이트 요청 타입</param>
        /// <param name="gameInstallationOptions">설치 사용자 설정</param>
        /// <returns>처리 상태 Task 객체</returns>
        Task StartInstallAsync(string gameId, UpdateRequestType updateRequestType, GameInstallationOptions gameInstallationOptions = null);


        /// <summary>
        /// 게임 재설치
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        Task StartReinstallAsync(string gameId);

        /// <summary>
        /// 게임 제거 시작
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>Task 객체</returns>
        Task StartUninstallAsync(string gameId);

        /// <summary>
        /// 게임 업데이트 시작
        /// </summary>
        /// <param name="userId">서브 사용자 아이디</param>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="updateRequestType">업데이트 요청 타입</param>
        /// <param name="ignoreWorkingStatus">현재 작업중 확인 무시 여부</param>
        /// <param name="autoRun">업데이트 완료 후 실행 여부</param>
        /// <param name="reinstall"> 설치 여부</param>
        /// <returns>업데이트 작업 처리 결과</returns>
        Task<bool> StartUpdateAsync(string userId, string gameId, UpdateRequestType updateRequestType, bool ignoreWorkingStatus = false, bool autoRun = false, bool reinstall = false);

        /// <summary>
        /// 현재 처리 중인 모든 작업을 취소
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>Task 객체</returns>
        Task CancelAsync(string gameId);

        /// <summary>
        /// 외부 프로그램으로 게임 실행
        /// </summary>
        /// <param name="userId">서브 사용자 ID</param>
        /// <param name="gameId">게임 ID</param>
        /// <returns>Task 객체</returns>
        Task RunGameAsync(string userId, string gameId, bool isRemote = false, bool ignoreRunningProcess = false);

        /// <summary>
        /// 업데이트 필요 여부 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>업데이트 필요 여부</returns>
        Task<bool> NeedsUpdateAsync(string gameId);

        /// <summary>
        /// 게임 전체 취소
        /// </summary>
        /// <returns>Task 객체</returns>
        Task CancelAllAsync();


        /// <summary>
        /// 게임 대기 취소
        /// </summary>
        /// <returns>Task 객체</returns>
        Task CancelAllPendingAsync();

        /// <summary>
        /// 게임 업데이트 상태 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자 인터페이스</param>
        Task UpdateGameServiceStatusAsync(string gameId, GameUser gameUser = null);

        /// <summary>
        /// 게임 업데이트 상태 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자 인터페이스</param>
        Task UpdateGameServiceStatusWithIgnoreWorkingAsync(string gameId, GameUser gameUser = null);

        /// <summary>
        /// 게임 업데이트 상태 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자 인터페이스</param>
        Task UpdateGameServiceStatusWithIgnorePlayingAsync(string gameId, GameUser gameUser = null);

        /// <summary>
        /// 게임 업데이트 컨텍스트 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        Task UpdateGameUpdatableStatusAsync(string gameId);

        /// <summary>
        /// 게임 검출 컨텍스트 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>검출 상태</returns>
        Task<GameServiceStatus> GetOrUpdateGameCheckableStatusAsync(string gameId);

        /// <summary>
        /// 게임 업데이트 상태를 관리하는 컨트롤러를 시작한다
        /// </summary>
        Task StartAsync();

        /// <summary>
        /// 게임 업데이트 상태를 관리하는 컨트롤러를 정지한다
        /// </summary>
        Task StopAsync();

        /// <summary>
        /// 게임 제거 시작
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="reinstall"> 설치 여부</param>
        /// <returns>Task 객체</returns>
        Task<bool> UninstallGameAsync(string gameId, bool reinstall = false);

        /// <summary>
        /// 게임 파일 비정상 일시정지 시작
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>Task 객체</returns>
        Task OccurUpdateErrorAsync(string gameId);
        /// <summary>
        /// 일시정지 하기
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>Task 객체</returns>
        Task PauseUpdateAsync(string gameId);
        /// <summary>
        /// 다시시작 하기
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>Task 객체</returns>
        Task ResumeUpdateAsync(string gameId);
    }
}

using Formula.Data;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 관리자 인터페이스
    /// </summary>
    public interface IGameStatusManager
    {
        /// <summary>
        /// 게임 사용자 제거 가능 여부 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 사용자 제거 가능 여부</returns>
        bool CanUninstallGame(string gameId);

        /// <summary>
        /// 게임 업데이트 작업 가능 여부 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="updateRequestType">업데이트 요청 타입</param>
        /// <param name="ignoreWorkingStatus">팟 작업중 상태 무시 여부</param>
        /// <returns>게임 사용자 업데이트 작업 가능 여부</returns>
        bool CanUpdateGame(string gameId, UpdateRequestType updateRequestType = UpdateRequestType.Normal, bool ignoreWorkingStatus = false);

        /// <summary>
        /// 요구사항 패키지 검사(언인스톨 라이브러리 포함) 후 반환
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 서비스 상태 정보</returns>
        Task<GameServiceStatusInfo> GetCurrentStatusInfoAsync(string gameId);

        /// <summary>
        /// 게임 상태 정보 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="ignoreWorkingStatus">팟 상태 무시 여부</param>
        /// <param name="ignorePlayingStatus">게임 실행 상태 무시 여부</param>
        /// <param name="ignoreCheckingStatus">런처 실행 중 게임 검출 상태 무시 여부</param>
        /// <returns>게임 서비스 상태 정보</returns>
        Task<GameServiceStatusInfo> GetStatusInfoAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false,
            bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null);

        /// <summary>
        /// 게임 상태 정보 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="ignoreWorkingStatus">팟 상태 무시 여부</param>
        /// <param name="ignorePlayingStatus">게임 실행 상태 무시 여부</param>
        /// <param name="ignoreCheckingStatus">런처 실행 중 게임 검출 상태 무시 여부</param>
        Task UpdateStatusAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false,
            bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null);

        /// <summary>
        /// 게임 업데이트 상태 갱신 (모듈 업데이트 만료 포함)
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        Task UpdateUpdatableStatusAsync(string gameId);

        /// <summary>
        /// 게임 검출 상태 갱신
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 업데이트 상태 컨텍스트</returns>
        Task<GameServiceStatus> UpdateCheckableStatusAsync(string gameId);

        /// <summary>
        /// 게임 서비스 컨텍스트 상태를 설정
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameServiceStatus">게임 업데이트 상태</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <returns> 현재 게임의 상태 객체</returns>
        Task<GameServiceStatusInfo> SetGameServiceStatusAsync(string gameId, GameServiceStatus gameServiceStatus, GameUser gameUser = null);

        /// <summary>
        /// 이벤트 테스트 상태 변경
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="gameServiceStatus">게임 서비스 상태</param>
        /// <param name="gameUser">게임 사용자</param>
        /// <returns></returns>
        Task<GameServiceStatusInfo> SetGameServiceStatusOnLevelUpdateAsync(string gameId, GameServiceStatus gameServiceStatus, GameUser gameUser);

        /// <summary>
        /// 게임의 작업중 상태를 설정
        /// </summary>
        /// <param name="gameUser">작업 중 게임 사용자</param>
        /// <param name="gameServiceStatus">게임 서비스 상태</param>
        /// <returns>Task 객체</returns>
        Task SetPlayingStatusAsync(GameUser gameUser, GameServiceStatus gameServiceStatus);

        /// <summary>
        /// 작업 진행 상태 설정
        /// </summary>
        /// <param name="progress">작업 진행 상태</param>
        /// <returns>Task 객체</returns>
        Task SetProgressAsync(GameJobProgress progress);

        /// <summary>
        /// 설치 작업 완료 상태로 설정
        /// </summary>
        /// <param name="result">작업 결과</param>
        /// <returns>Task 객체</returns>
        Task<GameServiceStatusInfo> SetInstallCompletedStateAsync(GameJobResult result);

        /// <summary>
        /// 업데이트 작업 완료 상태로 설정
        /// </summary>
        /// <param name="result">작업 결과</param>
        /// <param name="ignoreUninstall">언인스톨라 무시 여부</param>
        /// <param name="setIsRunningProcess">게임 실행 여부 값을 설정</param>
        /// <returns>Task 객체</returns>
        Task<GameServiceStatusInfo> SetUpdateCompletedStateAsync(GameJobResult result, bool ignoreUninstall = false, bool setIsRunningProcess = false);

        /// <summary>
        /// 작업 진행 상태를 변경
        /// </summary>
        /// <param name="state">작업 상태</param>
        /// <returns>Task 객체</returns>
        Task<Models.GameServiceStatusInfo> SetChangedStateAsync(GameJobState state);

        /// <summary>
        /// 게임 업데이트 오류 상태로 변경
        /// </summary>
        /// <param name="result">게임 실행 결과</param>
        /// <returns>GameServiceStatusInfo 객체</returns>
        Task<Models.GameServiceStatusInfo> SetErrorStateAsync(GameJobResult result);

        /// <summary>
        /// 게임 실행 성공 상태 설정
        /// </summary>
        /// <param name="result">게임 실행 결과</param>
        Task SetRunGameStateAsync(GameJobResult result);
    }
}

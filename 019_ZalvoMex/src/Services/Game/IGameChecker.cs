using Formula.Data.Game;
using Formula.Data.Models;
using ZalvoMex.Models;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 확인자 인터페이스
    /// </summary>
    public interface IGameChecker
    {
        /// <summary>
        /// 게임 실행 상태 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>실행 중인 경우 true 반환</returns>
        Task<bool> CheckPlayingAsync(string gameId);

        /// <summary>
        /// 게임 실행 상태 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 프로세스 실행 상태 반환</returns>
        GamePlayingStatus GetGamePlayingStatus(string gameId);

        /// <summary>
        /// 게임 실행 상태 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 프로세스 상태를 반환</returns>
        Task<GamePlayingStatus> GetPlayingStatusAsync(string gameId);

        /// <summary>
        /// 현재 실행 중인 게임 여부 확인
        /// </summary>
        /// <returns>실행 중인 게임이 있는 경우 true</returns>
        Task<bool> CheckAnyPlayingAsync();

        /// <summary>
        /// 업데이트 필요 여부 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>업데이트 필요 여부</returns>
        Task<bool> NeedsUpdateAsync(string gameId);

        /// <summary>
        /// 로컬 글로벌 버전 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>버전 값</returns>
        Task<int> GetLocalGlobalVersionAsync(string gameId);

        /// <summary>
        /// 서버 글로벌 버전 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>버전 값</returns>
        Task<int> GetLatestGlobalVersionAsync(string gameId);
        /// <summary>
        /// 게임 설치 여부 검사
        /// </summary>
        /// <param name="gamePod">검사 대상 게임</param>
        /// <returns>설치 여부</returns>
        bool CheckInstallation(GamePods gamePod);

        /// <summary>
        /// 게임 설치 여부 검사
        /// </summary>
        /// <param name="gameId">검사 대상 게임</param>
        /// <returns>설치 여부</returns>
        bool CheckInstallation(string gameId);

        /// <summary>
        /// 게임 언인스톨 여부 검사
        /// </summary>
        /// <param name="gameId">검사 대상 게임</param>
        /// <returns>언인스톨 진행 여부</returns>
        bool CheckUninstalling(string gameId);

        /// <summary>
        /// 게임 사일런트 언인스톨 지원 여부 검사
        /// </summary>
        /// <param name="gameId">검사 대상 게임</param>
        /// <returns>지원 여부</returns>
        bool IsSupportSilentUninstall(string gameId);

        /// <summary>
        /// 게임 업데이트 서버 조회
        /// </summary>
        /// <param name="gameId">조회 대상 게임</param>
        /// <returns>서버 정보</returns>
        string GetUpdateServer(string gameId);

        /// <summary>
        /// 게임 다운로드 설치/ 일반 설치 확인
        /// </summary>
        /// <param name="gameId">조회 대상 게임</param>
        /// <returns>설치 타입</returns>
        bool IsDownloadInstall(string gameId);
    }
}

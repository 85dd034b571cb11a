using Formula.Data.Game;
using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨 레지스터리 서비스 인터페이스
    /// </summary>
    public interface IGameUninstallRegistryService
    {
        /// <summary>
        /// 게임 언인스톨 레지스트리 정보 조회
        /// </summary>
        /// <param name="gameInstalledPath">게임 설치 위치</param>
        /// <param name="gameUninstallConfig">게임 언인스톨 설</param>
        /// <returns>레지스트리 정보</returns>
        UninstallRegistryInfo GetUninstallRegistryInfo(string gameInstalledPath, GameUninstallConfig gameUninstallConfig);

        /// <summary>
        /// 게임 언인스톨 조회
        /// </summary>
        /// <param name="gameInstalledPath">게임 설치 위치</param>
        /// <returns>레지스트리 정보</returns>
        UninstallRegistryInfo GetUnsupportedUninstallRegistryInfo(string gameInstalledPath);

        /// <summary>
        /// 게임 언인스톨 정보 백업
        /// </summary>
        /// <param name="gameUninstallInfo">게임 제거 정보</param>
        void BackupGameUninstallInfos(GameUninstallInfo gameUninstallInfo);

        /// <summary>
        /// 게임 언인스톨 처리중인지 여부 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>처리 여부</returns>
        bool IsGameUninstalling(string gameId);

        /// <summary>
        /// 게임 언인스톨 정보 백업 조회
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <returns>게임 언인스톨 정보</returns>
        GameUninstallInfo GetBackupGameUninstallInfo(string gameId);

        /// <summary>
        /// 경로를 추출
        /// </summary>
        /// <param name="data">패턴이 포함된 문자열</param>
        /// <returns>경로</returns>
        string GetPath(string data);

        /// <summary>
        /// 삭제 전용 레지스트리 생성
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        void CreateUninstallRegistry(string gameId);
    }
}

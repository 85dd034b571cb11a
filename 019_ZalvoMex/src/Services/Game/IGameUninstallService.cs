using System;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 제거 서비스 인터페이스
    /// </summary>
    public interface IGameUninstallService
    {
        /// <summary> 
        /// 게임 언인스톨 이벤트
        /// </summary>
        event EventHandler<GameUninstallEventArgs> StatusChanged;

        /// <summary>
        /// 언인스톨 실행
        /// </summary>
        /// <param name="gameId"> 게임 아이디</param>
        /// <param name="isIgnoreError">에러 무시 여부</param>
        /// <param name="keepFilePattern">보존 파일 패턴</param>
        bool Uninstall(string gameId, bool isIgnoreError, string keepFilePattern);
    }
}

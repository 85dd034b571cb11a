using System;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Script
{
    /// <summary>
    /// 퍼플 스크립트 서비스
    /// </summary>
    public interface IPurpleScriptService
    {
        /// <summary>
        /// 스크립트 설치 티켓 확인 (설치 실행 가능시 설치티켓값을 반환함)
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="installedPath">설치된 경로</param>
        Task<Guid?> GetCanExecuteInstallationAsync(string gameId, string installedPath);

        /// <summary>
        /// 스크립트 삭제 티켓 확인
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="installedPath">설치된 경로</param>
        Task<Guid?> GetCanExecuteUninstallationAsync(string gameId, string installedPath);

        /// <summary>
        /// 게임 레지스트리 삭제 방지 여부
        /// </summary>
        /// <param name="ticket">티켓</param>
        /// <returns>게임 레지스트리 삭제 방지 여부</returns>
        bool GetIsPreventGameRegistryDeletion(Guid ticket);

        /// <summary>
        /// 설치 스크립트 실행
        /// </summary>
        /// <param name="ticket">스크립트 티켓</param>
        Task ExecuteInstallScriptAsync(Guid ticket);

        /// <summary>
        /// 삭제 스크립트 실행
        /// </summary>
        /// <param name="ticket">티켓</param>
        Task ExecuteUninstallScriptAsync(Guid ticket);
    }
}

/*
 * Contract for starting a game's install, uninstall, update, file-check and run jobs from their
 * handlers, and for cancelling, pausing and resuming the job a game id has.
 */
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using Formula.Data.Models;
using System.Threading.Tasks;
using Formula.Services.Platform.Data;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 설치 컨트롤러 인터페이스
    /// </summary>
    public interface IGamePlayController
    {
        Task InstallAsync(GameInstallJobHandler handler);
        Task UninstallAsync(GameUninstallJobHandler handler);
        Task UpdateAsync(GameUpdateJobHandler handler);
        Task CheckFilesAsync(GameCheckFilesJobHandler handler);
        /// <summary>
        /// clearAll is passed to the stop of the game's current job.
        /// </summary>
        Task CancelUpdateAsync(string gameId, bool clearAll);
        Task CancelCheckFilesAsync(string gameId, bool clearAll);
        Task PauseUpdateAsync(string gameId);
        Task ResumeUpdateAsync(string gameId);
        Task CancelInstallAsync(string gameId, bool clearAll);
        /// <summary>
        /// The handler's GameId keys the job; the caller has already looked up the game and its
        /// client path and passes them separately.
        /// </summary>
        Task RunAsync(GameUser gameUser, Formula.Data.Models.Game game, GameExeFileInfo gameExeFileInfo, GameExecuteJobHandler handler, AppConfigPurpleDataResult purpleResult);

        Task<string[]> CancelAllAsync();
        Task<string[]> CancelAllPendingAsync();

        /// <summary>
        /// 컨트롤러 작업 시작
        /// </summary>
        Task StartAsync();

        /// <summary>
        /// 컨트롤러 작업 정지
        /// </summary>
        Task StopAsync();
    }
}

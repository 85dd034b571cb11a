using System;
using System.Threading.Tasks;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Entry point for running, updating and tracking add-on modules per game.
    /// </summary>
    public interface IModuleService
    {
        /// <summary>
        /// Executes the game async.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="gameId">The game ID.</param>
        /// <param name="moduleExecuteContext">The module context.</param>
        Task<bool> ExecuteAsync(string gameId, ModuleExecuteContext moduleExecuteContext);

        /// <summary>
        /// Exits the game async.
        /// </summary>
        /// <returns>The game async.</returns>
        /// <param name="gameId">The game ID.</param>
        Task ExitAsync(string gameId);

        /// <summary>
        /// 모듈 서비스 스테이터스 컨텍스트를 가져온다.
        /// </summary>
        /// <returns>The module service context.</returns>
        /// <param name="gameId">Game identifier.</param>
        IModuleServiceContext GetModuleServiceContext(string gameId);

        /// <summary>
        /// Starts the update all module async.<br />
        /// This is called when the login is complete in LifeCycleService.
        /// </summary>
        /// <returns>The update all module async.</returns>
        Task StartUpdateAllAsync(Action<ModuleUpdateResult> completeHandler = null);

        /// <summary>
        /// Starts a module update; force requests the update even when one would otherwise be
        /// skipped, and the handler runs on completion.
        /// </summary>
        Task<ModuleUpdateStartResult> StartUpdateAsync(string gameId, UpdateMode updateMode,
            Action<ModuleUpdateResult> completeHandler = null, bool force = false);

        /// <summary>
        /// Stops the update game async.
        /// </summary>
        /// <param name="gameId">The game ID.</param>
        Task StopUpdateAsync(string gameId);

        /// <summary>
        /// Runs an update first if needed, then executes the module; defaults to UpdateMode.Update.
        /// </summary>
        Task<bool> CheckUpdateAndExecuteAsync(string gameId, UpdateMode updateMode = UpdateMode.Update,
            ModuleExecuteContext moduleExecuteContext = null);

        /// <summary>
        /// Releases per-game state held by the service.
        /// </summary>
        void Clear();

        /// <summary>
        /// Prepares the service before module calls are made.
        /// </summary>
        void Initialize();
    }
}

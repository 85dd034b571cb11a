using System;
using System.Threading.Tasks;
using ZalvoMex.Events;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="IModuleController"/> interface.
    /// </summary>
    public interface IModuleController
    {
        /// <summary>
        /// 모듈을 실행한다.
        /// </summary>
        /// <param name="gameId">The game ID.</param>
        /// <param name="moduleExecuteContext">The module context.</param>
        Task<bool> ExecuteAsync(string gameId, ModuleExecuteContext moduleExecuteContext);

        /// <summary>
        /// 모듈을 종료한다.
        /// </summary>
        /// <param name="gameId">The game ID.</param>
        Task<bool> ExitAsync(string gameId);

        /// <summary>
        /// 모듈을 업데이트 한다.
        /// </summary>
        /// <param name="gameId">The game ID.</param>
        /// <param name="updateMode">Mode.</param>
        Task<ModuleUpdateStartResult> StartUpdateAsync(string gameId, UpdateMode updateMode,
            Action<ModuleUpdateEventArgs> eventHandler);

        /// <summary>
        /// 모듈 업데이트를 중단한다.
        /// </summary>
        Task<bool> StopUpdateAsync(string gameId);
    }
}

using Formula.Services.Log.Handlers;
using ZalvoMex.Events;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleController"/> class.
    /// </summary>
    /// <seealso cref="IModuleController" />
    public class ModuleController : IModuleController
    {
        /// <summary>
        /// Forwards execute, exit and update calls to the per-game updater and executor.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly IModuleProcessorManager _moduleProcessorManager;
    }
}

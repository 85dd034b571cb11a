using Formula.Services.Log.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleChecker"/> class.
    /// </summary>
    /// <seealso cref="IModuleChecker" />
    public class ModuleChecker : IModuleChecker
    {
        /// <summary>
        /// Checks update and run state through the processor manager and context manager.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly IModuleProcessorManager _moduleProcessorManager;
        private readonly IModuleServiceContextManager _moduleServiceContextManager;
        private readonly IRoleOptionProvider _roleOptionProvider;
    }
}

using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ReactiveUI;
using Splat;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// Observable per-module state for UI binding.
    /// </summary>
    public class ModuleServiceContext : ReactiveObject, IEnableLogger, IModuleServiceContext
    {
        /// <summary>
        /// Serializes updates to the state fields from several threads.
        /// </summary>
        private readonly object _lock;
        private DisabledUpdateType _disabledUpdateType;
        private ModuleServiceStatus _serviceStatus;
        private ModuleExecuteOption _autoRunOption;
        private UpdateMode _updateMode;
        private readonly string _gameId;
        private IUpdateErrorHandler _lastErrorHandler;
        private bool _isEnabled;
    }
}

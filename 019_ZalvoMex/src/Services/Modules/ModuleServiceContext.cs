/*
 * Holds one module's observable state: update mode, service status, blocked-update type, last
 * error handler, auto-run option and enabled flag. Every setter goes through Set, which takes this
 * context's lock and raises change notifications only when the value differs; GameId is fixed at
 * construction.
 */
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ReactiveUI;
using Splat;
using System.Runtime.CompilerServices;

namespace ZalvoMex.Services.Modules
{
    public class ModuleServiceContext : ReactiveObject, IEnableLogger, IModuleServiceContext
    {
        private readonly object _lock;
        private DisabledUpdateType _disabledUpdateType;
        private ModuleServiceStatus _serviceStatus;
        private ModuleExecuteOption _autoRunOption;
        private UpdateMode _updateMode;
        private readonly string _gameId;
        private IUpdateErrorHandler _lastErrorHandler;
        private bool _isEnabled;

        public ModuleServiceContext(string gameId)
        {
            _gameId = gameId;
            _lock = new object();
        }

        public string GameId => _gameId;

        public UpdateMode UpdateMode
        {
            get => _updateMode;
            set => Set(ref _updateMode, value);
        }

        public ModuleServiceStatus ServiceStatus
        {
            get => _serviceStatus;
            set => Set(ref _serviceStatus, value);
        }

        public DisabledUpdateType DisabledUpdateType
        {
            get => _disabledUpdateType;
            set => Set(ref _disabledUpdateType, value);
        }

        public IUpdateErrorHandler LastErrorHandler
        {
            get => _lastErrorHandler;
            set => Set(ref _lastErrorHandler, value);
        }

        public ModuleExecuteOption AutoRunOption
        {
            get => _autoRunOption;
            set => Set(ref _autoRunOption, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        /// <summary>
        /// propertyName is filled in by CallerMemberName, so each notification names the property
        /// whose setter called Set.
        /// </summary>
        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            lock (_lock)
            {
                // Notifications fire while the lock is held; the lock is reentrant, so a handler
                // that sets another property here on the same thread proceeds, while a setter on
                // another thread waits.
                this.RaiseAndSetIfChanged(ref field, value, propertyName);
            }
        }
    }
}

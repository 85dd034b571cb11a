using System;
using Formula.Services.Log.Handlers;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="ModuleService"/> class.
    /// </summary>
    public class ModuleService : IDisposable, IModuleService
    {
        /// <summary>
        /// Implements IModuleService and reacts to self-update status changes.
        /// </summary>
        private readonly ILogHandler _logHandler;
        private readonly IModuleChecker _moduleChecker;
        private readonly IModuleController _moduleController;
        private readonly IModuleServiceContextManager _moduleServiceContextManager;
        private readonly IModuleStateHandler _moduleStateHandler;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly UpdateErrorHandlerFactory _updateErrorHandlerFactory;
        /// <summary>
        /// Guards Dispose against running twice.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Subscription to self-update status, released on dispose.
        /// </summary>
        private IDisposable _selfUpdateStatusDisposable;
    }
}

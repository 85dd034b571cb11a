using System;
using System.Reactive.Linq;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Properties;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 서비스 추상 Base
    /// </summary>
    public abstract class SelfUpdateServiceBase
    {
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly ILogHandler _logHandler;
        private readonly IPurpleDataManager _purpleDataManager;
        private readonly IRoleOptionProvider _roleOptionProvider;
        private readonly IUpdateInfoChecker _updateInfoChecker;
        /// <summary>
        /// Update service that is currently active; it is replaced when the self update type
        /// changes.
        /// </summary>
        private IPurpleUpdateService _purpleUpdateService;
        private Formula.Data.Models.Game _game;
        /// <summary>
        /// Subscription to update notifications; dispose it before making a new one so that events
        /// do not arrive twice.
        /// </summary>
        private IDisposable _subscription;
    }
}

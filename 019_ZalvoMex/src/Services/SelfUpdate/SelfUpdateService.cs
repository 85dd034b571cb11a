using System;
using System.Reactive;
using Formula.Data.Models;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Presenters;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 서비스
    /// </summary>
    public sealed class SelfUpdateService : SelfUpdateServiceBase, IDisposable, ISelfUpdateService
    {
        /// <summary>
        /// Checked before an update so that it does not start while a game is being played.
        /// </summary>
        private readonly IGamePlayMonitor _gamePlayMonitor;
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// Used to schedule update checks and restarts.
        /// </summary>
        private readonly ISchedulingService _schedulingService;
    }
}

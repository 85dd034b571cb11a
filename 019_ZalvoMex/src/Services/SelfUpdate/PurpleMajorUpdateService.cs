/*
 * Major self update service on the shared update base. It holds the app manager, the dialog and
 * front view services, the agent, scheduling and game-checker dependencies, a composite of event
 * subscriptions, and flags for disposal, a waiting dialog and a running update.
 */
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Autofac;
using Formula.Core.Extensions;
using Formula.Core.Types;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Updaters;
using Formula.Updaters.Data;
using Formula.Updaters.Events;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ReactiveUI;
using IScheduler = ZalvoMex.Infrastructure.Scheduler.IScheduler;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// Purple 메이저 업데이트 서비스 (Self Update)
    /// 1) 기존 퍼플을 삭제/설치하는 업데이트 서비스임
    /// </summary>
    public class PurpleMajorUpdateService : PurpleUpdateServiceBase
    {
        private readonly AppManager _appManager;
        private readonly IDialogMessageService _dialogMessageService;
        /// <summary>
        /// A CompositeDisposable groups subscriptions so that one Dispose call releases all of
        /// them.
        /// </summary>
        private readonly CompositeDisposable _events;
        private readonly IFrontViewController _frontViewController;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private readonly ISchedulingService _schedulingService;
        private readonly IGameChecker _gameChecker;
        private bool _disposed;
        private bool _ifNeedWaitingDialog;
        private bool _isUpdating;
    }
}

using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Updaters.Events;
using ZalvoMex.Events;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Notifications;
using ZalvoMex.Services.Presenters;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 퍼플 업데이트 서비스 추상 Base 클래스
    /// </summary>
    public abstract class PurpleUpdateServiceBase : IDisposable, IPurpleUpdateService
    {
        private readonly IPresenterServiceProvider _presenterServiceProvider;
        private readonly IDalsaNexManager _dalsaNexManager;
        private readonly ISelfUpdateLogger _selfUpdateLogger;
        private readonly ISystemPushMessageService _systemPushMessageService;
        /// <summary>
        /// Guards Dispose so that cleanup runs only once.
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// Game id given to Init; StartAsync runs for this game.
        /// </summary>
        private string _gameId;
        /// <summary>
        /// Runs the copy and the updater steps; this class passes on its status events.
        /// </summary>
        private readonly ISelfUpdateTaskHandler _selfUpdateTaskHandler;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly PresenterType _presenterType;
        /// <summary>
        /// Backing field for IsUpdating. It stays true from start until the update finishes, fails
        /// or is stopped.
        /// </summary>
        private bool _isUpdating;
        /// <summary>
        /// Backing field for SelfUpdateType: Major reinstalls Purple, Minor updates it through the
        /// updater.
        /// </summary>
        private SelfUpdateType _selfUpdateType;

        /// <summary>
        /// 셀프 업데이트 현재 상태 변경 이벤트
        /// </summary>
        public event EventHandler<SelfUpdateEventArgs> CurrentStatusChanged;

        /// <summary>
        /// Takes the task handler for this kind of update and passes on its status changes.
        /// </summary>
        protected PurpleUpdateServiceBase(ISelfUpdateTaskHandler selfUpdateTaskHandler, ISelfUpdateLogger selfUpdateLogger, SelfUpdateContext selfUpdateContext,
            SelfUpdateType selfUpdateType, PresenterType presenterType, ISystemPushMessageService systemPushMessageService)
        {
            _systemPushMessageService = systemPushMessageService;
            _selfUpdateTaskHandler = selfUpdateTaskHandler;
            _selfUpdateLogger = selfUpdateLogger;
            _selfUpdateContext = selfUpdateContext;
            _selfUpdateType = selfUpdateType;
            _presenterType = presenterType;
            _selfUpdateTaskHandler.SetSelfUpdateType(selfUpdateType);
            _selfUpdateTaskHandler.StatusChanged += OnTaskStatusChanged;
        }

        public SelfUpdateType SelfUpdateType => _selfUpdateType;

        public bool IsUpdating => _isUpdating;

        public void Init(string gameId)
        {
            _gameId = gameId;
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _selfUpdateTaskHandler.StatusChanged -= OnTaskStatusChanged;
            _selfUpdateTaskHandler?.Dispose();
        }

        /// <summary>
        /// Runs the task handler on the game given to Init; true when it ends up to date.
        /// </summary>
        protected async Task<bool> RunSelfUpdateAsync()
        {
            _isUpdating = true;
            try
            {
                _selfUpdateLogger.WriteLog($"{_selfUpdateType} self update of {_gameId} starts");
                return await _selfUpdateTaskHandler.StartAsync(_gameId).ConfigureAwait(false);
            }
            finally
            {
                _isUpdating = false;
            }
        }

        protected Task StopSelfUpdateAsync() => _selfUpdateTaskHandler.StopAsync();

        /// <summary>
        /// Hands each status on; an update that finished is also told as a notification.
        /// </summary>
        private void OnTaskStatusChanged(object sender, SelfUpdateEventArgs e)
        {
            CurrentStatusChanged?.Invoke(this, e);
            if (e.Status == SelfUpdateStatus.Finished)
                _systemPushMessageService?.NotifySelfUpdateCompleted();
        }

        /// <summary>
        /// 셀프 업데이트 시작
        /// </summary>
        public abstract Task StartAsync();

        /// <summary>
        /// 셀프 업데이트 중단
        /// </summary>
        public abstract Task StopAsync();
    }
}

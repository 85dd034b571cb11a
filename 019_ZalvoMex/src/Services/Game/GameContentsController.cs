using System.Threading.Tasks;
using Formula.Agents.Managers;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.ViewModels;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Disposables;
using System.Windows;


namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 콘텐츠 컨트롤러
    /// </summary>
    public class GameContentsController : IGameContentsController, IDisposable
    {
        /// <summary>
        /// 앱 설정 프로세서
        /// </summary>
        private readonly AppSettingProcessor _appSettingProcessor;
        /// <summary>
        /// 게임 상태 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// 게임 플레이 매니저
        /// </summary>
        private readonly IGamePlayManager _gamePlayManager;
        /// <summary>
        /// 게임 상태 모니터
        /// </summary>
        private readonly IGamePlayMonitor _gamePlayMonitor;
        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// 광고 서비스
        /// </summary>
        private readonly IAdvertisementService _advertisementService;
        /// <summary>
        /// 진행 컨텍스트 매니저
        /// </summary>
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// 자가 업데이트 컨텍스트
        /// </summary>
        private readonly SelfUpdateContext _selfUpdateContext;

        /// <summary>
        /// 해제 여부
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// 게임 이벤트 해제 컬렉션 
        /// </summary>
        private CompositeDisposable _generalEventDisposables;

        public GameContentsController(AppSettingProcessor appSettingProcessor, IGameChecker gameChecker, IGamePlayManager gamePlayManager, IGamePlayMonitor gamePlayMonitor,
            IGameUserContext gameUserContext, ILogHandler logHandler, IAdvertisementService advertisementService, IProgressContextManager progressContextManager,
            SelfUpdateContext selfUpdateContext)
        {
            _appSettingProcessor = appSettingProcessor;
            _gameChecker = gameChecker;
            _gamePlayManager = gamePlayManager;
            _gamePlayMonitor = gamePlayMonitor;
            _gameUserContext = gameUserContext;
            _logHandler = logHandler;
            _advertisementService = advertisementService;
            _progressContextManager = progressContextManager;
            _selfUpdateContext = selfUpdateContext;
        }

        // Nothing in the build calls these yet: unsupported.
        public void Start() => throw new NotSupportedException();

        public void Stop() => throw new NotSupportedException();

        public Task UpdateGamePlayingStateAsync(string gameId) => throw new NotSupportedException();

        public IDisposable SubscribeRefreshDisableStatus(string gameId) => throw new NotSupportedException();

        public void InitializeProgressContext(IUpdateStatusContext updateStatusContext) => throw new NotSupportedException();

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }

            _disposed = true;
            _generalEventDisposables?.Dispose();
        }
    }
}

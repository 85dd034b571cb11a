using Formula.Core;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services.Install;
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 요청 서비스
    /// </summary>
    public sealed class GameRequestService : IGameRequestService, IDisposable
    {
        /// <summary>
        /// 게임 자동 처리기
        /// </summary>
        private readonly GameAutoService _gameAutoService;

        /// <summary>
        /// 게임 플레이 매니저
        /// </summary>
        private readonly IGamePlayManager _gamePlayManager;

        /// <summary>
        /// 게임 컨텍스트
        /// </summary>
        private readonly IGameContext _gameContext;

        /// <summary>
        /// 식별 서비스
        /// </summary>
        private readonly IIdentificationService _identificationService;

        /// <summary>
        /// 비동기 잠금
        /// </summary>
        private readonly AsyncLock _asyncLock;

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 동기화 개체
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// 요청 큐
        /// </summary>
        private readonly ConcurrentQueue<IGameRequest> _requestQueue;

        /// <summary>
        /// 프로모션 서비스
        /// </summary>
        private readonly IPromotionService _promotionService;

        /// <summary>
        /// 서브 사용자 컨트롤러
        /// </summary>
        private readonly ISubUserController _subUserController;

        /// <summary>
        /// 예약 설치 서비스
        /// </summary>
        private readonly IReservedInstallationService _reservedInstallationService;

        /// <summary>
        /// 시작 여부
        /// </summary>
        private bool _isStarted;

        public GameRequestService(GameAutoService gameAutoService, IGamePlayManager gamePlayManager, IGameContext gameContext,
            IIdentificationService identificationService, ILogHandler logHandler, IPromotionService promotionService,
            ISubUserController subUserController, IReservedInstallationService reservedInstallationService)
        {
            _gameAutoService = gameAutoService;
            _gamePlayManager = gamePlayManager;
            _gameContext = gameContext;
            _identificationService = identificationService;
            _logHandler = logHandler;
            _promotionService = promotionService;
            _subUserController = subUserController;
            _reservedInstallationService = reservedInstallationService;
            _asyncLock = new AsyncLock();
            _lock = new object();
            _requestQueue = new ConcurrentQueue<IGameRequest>();
        }

        /// <summary>
        /// Requests wait in the queue until the service is started.
        /// </summary>
        public void Request(IGameRequest request)
        {
            _logHandler.WriteLog($"[{nameof(Request)}] {request.GetType().Name} {request.GameId}");
            _requestQueue.Enqueue(request);
            lock (_lock)
            {
                if (_isStarted)
                    _ = ProcessRequestsAsync();
            }
        }

        public void Start()
        {
            lock (_lock)
            {
                _isStarted = true;
                _ = ProcessRequestsAsync();
            }
        }

        public void Stop()
        {
            lock (_lock)
                _isStarted = false;
        }

        public void Dispose() => _asyncLock.Dispose();

        /// <summary>
        /// Handles the queued requests one at a time, while the service is started.
        /// </summary>
        private async Task ProcessRequestsAsync()
        {
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                while (_isStarted && _requestQueue.TryDequeue(out var request))
                {
                    try
                    {
                        await ProcessRequestAsync(request).ConfigureAwait(false);
                    }
                    catch (Exception e)
                    {
                        _logHandler.WriteException(e, nameof(ProcessRequestsAsync));
                    }
                }
            }
        }

        /// <summary>
        /// An auto update request starts the update; a pod's request (a link, a second start) runs
        /// the pod's selected game (each pod starts on its latest one) through the auto service;
        /// a check request by game id starts the update only for a known game that needs it.
        /// </summary>
        private async Task ProcessRequestAsync(IGameRequest request)
        {
            if (request is GameAutoUpdateRequest)
            {
                await _gamePlayManager.StartUpdateAsync(null, request.GameId, UpdateRequestType.AutoUpdate).ConfigureAwait(false);
                return;
            }
            if (request is GamePodsCheckRequest podRequest && Enum.TryParse(podRequest.GameId, out Formula.Data.Game.GamePods gamePod))
            {
                if (_gameContext.GetSelectedGameIdByGamePod(gamePod) == null)
                    await _gameContext.InitializeDefaultGameIdsAsync().ConfigureAwait(false);
                var selectedGameId = _gameContext.GetSelectedGameIdByGamePod(gamePod);
                if (selectedGameId != null && _gameContext.HasGame(selectedGameId))
                    await _gameAutoService.RunAsync(selectedGameId).ConfigureAwait(false);
                return;
            }
            var gameId = request.GameId;
            if (gameId != null && _gameContext.HasGame(gameId) && await _gamePlayManager.NeedsUpdateAsync(gameId).ConfigureAwait(false))
            {
                await _gamePlayManager.StartUpdateAsync(null, gameId, UpdateRequestType.Normal).ConfigureAwait(false);
            }
        }
    }
}

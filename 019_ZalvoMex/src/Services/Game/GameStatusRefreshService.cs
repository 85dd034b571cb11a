using System.Threading;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using System;
using System.Linq;
using System.Reactive.Linq;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 새로고침 서비스 클래스
    /// </summary>
    public class GameStatusRefreshService : IGameStatusRefreshService, IDisposable
    {
        /// <summary>
        /// 게임 플레이 매니저
        /// </summary>
        private readonly IGamePlayManager _gamePlayManager;

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 스케줄링 서비스
        /// </summary>
        private readonly ISchedulingService _schedulingService;

        /// <summary>
        /// 해제 여부
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// The user's games, whose statuses are refreshed.
        /// </summary>
        private readonly IMyGameService _myGameService;

        public GameStatusRefreshService(IGamePlayManager gamePlayManager, ILogHandler logHandler, ISchedulingService schedulingService, IMyGameService myGameService)
        {
            _gamePlayManager = gamePlayManager;
            _myGameService = myGameService;
            _logHandler = logHandler;
            _schedulingService = schedulingService;
        }

        /// <summary>
        /// Each of the user's games reads its status (installable, updatable or playable) in turn,
        /// until told to stop; one whose check fails is logged and the others go on.
        /// </summary>
        public async Task RefreshGameStatusAllAsync(CancellationToken? cancellationToken = null)
        {
            foreach (var gameId in _myGameService.GetOrderedAllGame().SelectMany(_myGameService.GetInServiceOrInstalledGameConfigs).Select(x => x.GameId).ToList())
            {
                if (cancellationToken?.IsCancellationRequested == true)
                    return;
                try
                {
                    await _gamePlayManager.UpdateGameServiceStatusAsync(gameId).ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    _logHandler.WriteException(e, $"[{nameof(RefreshGameStatusAllAsync)}] {gameId}");
                }
            }
        }

        public void Dispose()
        {
            _disposed = true;
        }
    }
}

using System.Threading;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using System;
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

        public GameStatusRefreshService(IGamePlayManager gamePlayManager, ILogHandler logHandler, ISchedulingService schedulingService)
        {
            _gamePlayManager = gamePlayManager;
            _logHandler = logHandler;
            _schedulingService = schedulingService;
        }

        // Nothing in the build calls this yet: unsupported.
        public Task RefreshGameStatusAllAsync(CancellationToken? cancellationToken = null) => throw new NotSupportedException();

        public void Dispose()
        {
            _disposed = true;
        }
    }
}

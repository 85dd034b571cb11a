using Formula.Services.Log.Handlers;
using ZalvoMex.Events;
using ZalvoMex.Handlers;
using ZalvoMex.Properties;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Disposables;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 점검 모니터
    /// </summary>
    public sealed class GameMaintenanceMonitor : IDisposable
    {
        /// <summary>
        /// 기본 모니터 주기
        /// </summary>
        private const int DefaultMonitorInterval = 1;

        /// <summary>
        /// 기본 정책 업데이트 주기 (초)
        /// </summary>
        private const int DefaultPolicyUpdateInterval = 60;

        /// <summary>
        /// 동기화 객체
        /// </summary>
        private readonly object _lock;

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 점검 핸들러
        /// </summary>
        private readonly IMaintenanceHandler _maintenanceHandler;

        /// <summary>
        /// 합성 해제 컨테이너
        /// </summary>
        private CompositeDisposable _compositeDisposable;

        /// <summary>
        /// 마지막 점검 이벤트 인자
        /// </summary>
        private GameMaintenanceEventArgs _lastMaintenanceEventArgs;

        /// <summary>
        /// 게임 점검 변경 이벤트
        /// </summary>
        private EventHandler<GameMaintenanceEventArgs> _gameMaintenanceChanged;

        public void Dispose()
        {
            _compositeDisposable?.Dispose();
        }
    }
}

/*
 * Reports game play for the launcher's game users by reading each user's PlayingStatus from the
 * game user context. That context is resolved lazily on the first query, not at construction.
 * IsAnyPlayingGame and GetPlayingStatus both scan the full user list on every call, so they give
 * current statuses with no caching. Subscribers to GameUserMonitoringStopped are kept in a private
 * delegate field, and Dispose tears down the shared CompositeDisposable at most once.
 */
using ZalvoMex.Events;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using Splat;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;

namespace ZalvoMex.Models.GameUsers
{
    public partial class GamePlayMonitor : IDisposable, IGamePlayMonitor
    {
        public const double InternalSecond = 2.0;
        public const double GracePeriodSecond = 20.0;
        /// <summary>
        /// Lazy, so the context is built only when a status is first asked for; each later Value
        /// access returns that same instance.
        /// </summary>
        private readonly Lazy<IGameUserContext> _lazyGameUserContext;
        private readonly ILogHandler _logHandler;
        private readonly IPurpleDataManager _purpleDataManager;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private readonly Lazy<IGameServiceStatusProvider> _lazyGameServiceStatusProvider;
        private IList<string> _checkRunGameList;
        private CompositeDisposable _disposable;
        private bool _disposed;
        private double _gracePeriodSecond;
        private double _intervalSecond;
        private bool _ready;
        private ReadOnlyObservableCollection<PlayingGameUser> _playingUsers;
        /// <summary>
        /// Backing store of the GameUserMonitoringStopped event; the add and remove accessors
        /// combine handlers into this multicast delegate and take them out of it.
        /// </summary>
        private EventHandler<GameUserEventArgs> _gameUserMonitoringStopped;

        public GamePlayMonitor(Lazy<IGameUserContext> lazyGameUserContext, ILogHandler logHandler, IPurpleDataManager purpleDataManager,
            ILanleDorAgentService lanleDorAgentService, Lazy<IGameServiceStatusProvider> lazyGameServiceStatusProvider)
        {
            _lazyGameUserContext = lazyGameUserContext;
            _logHandler = logHandler;
            _purpleDataManager = purpleDataManager;
            _lanleDorAgentService = lanleDorAgentService;
            _lazyGameServiceStatusProvider = lazyGameServiceStatusProvider;
        }

        /// <summary>
        /// True while a game user of the launcher is playing or exiting a game.
        /// </summary>
        public bool IsAnyPlayingGame => _lazyGameUserContext.Value.AllGameUsers.Any(u => u.PlayingStatus != GamePlayingStatus.None);

        public event EventHandler<GameUserEventArgs> GameUserMonitoringStopped
        {
            add => _gameUserMonitoringStopped += value;
            remove => _gameUserMonitoringStopped -= value;
        }

        /// <summary>
        /// Playing when one of the game's users plays; else exiting when one exits; else none.
        /// </summary>
        public GamePlayingStatus GetPlayingStatus(string gameId)
        {
            // Example: a game whose users are Exiting and Playing gives Playing, and only Exiting
            // gives Exiting. A gameId with no users gives an empty list and so None.
            var statuses = _lazyGameUserContext.Value.AllGameUsers.Where(u => u.GameId == gameId).Select(u => u.PlayingStatus).ToList();
            return statuses.Contains(GamePlayingStatus.Playing) ? GamePlayingStatus.Playing
                : statuses.Contains(GamePlayingStatus.Exiting) ? GamePlayingStatus.Exiting : GamePlayingStatus.None;
        }

        public Task StartAsync(double gracePeriodSecond, double intervalSecond) => throw new NotSupportedException();

        public Task StopAsync() => throw new NotSupportedException();

        public void Dispose()
        {
            // Repeat calls return here, so the composite is disposed only once.
            if (_disposed)
                return;

            _disposed = true;
            // The null-conditional call skips disposal when no composite was ever created.
            _disposable?.Dispose();
        }

        public ReadOnlyObservableCollection<PlayingGameUser> PlayingUsers
        {
            get
            {
                return this._playingUsers;
            }
        }
    }
}

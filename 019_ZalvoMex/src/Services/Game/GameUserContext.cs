/*
 * Fronts the game user provider's collection and the sub-user controller. AllGameUsers and the
 * change-set observables read the provider's GameUsers, PopulateAsync fills the main user's game
 * users before the sub-users', and Clear empties both. SetStreamingUser changes the streaming flag
 * on matching users and raises StreamingChanged once per user changed.
 */
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.SignIn;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using DynamicData;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 컨텍스트
    /// </summary>
    public sealed class GameUserContext : IGameUserContext
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// 서브 사용자 컨트롤러
        /// </summary>
        private readonly ISubUserController _subUserController;

        /// <summary>
        /// 게임 서브 사용자 서비스
        /// </summary>
        private readonly IGameUserProvider _gameUserProvider;
        /// <summary>
        /// 스트리밍 변경 이벤트
        /// </summary>
        private EventHandler<GameUser> _streamingChanged;

        public GameUserContext(ILogHandler logHandler, ISubUserController subUserController, IGameUserProvider gameUserProvider)
        {
            _logHandler = logHandler;
            _subUserController = subUserController;
            _gameUserProvider = gameUserProvider;
        }

        /// <summary>
        /// Read from the provider on each access.
        /// </summary>
        public IEnumerable<GameUser> AllGameUsers => _gameUserProvider.GameUsers.Items;

        public event EventHandler<GameUser> StreamingChanged
        {
            add => _streamingChanged += value;
            remove => _streamingChanged -= value;
        }

        /// <summary>
        /// Marks the user's game as streamed or not; only a real change is announced.
        /// </summary>
        public void SetStreamingUser(string gameId, string userId, bool isStreaming)
        {
            // Only users whose flag differs are taken, so repeating a call with the same value
            // raises nothing; ToList takes them all before any is changed.
            foreach (var gameUser in AllGameUsers.Where(u => u.GameId == gameId && u.User?.Info?.UserId == userId && u.IsStreaming != isStreaming).ToList())
            {
                gameUser.IsStreaming = isStreaming;
                // Each changed game user raises its own event, carrying that user.
                _streamingChanged?.Invoke(this, gameUser);
            }
        }

        /// <summary>
        /// The main user's game users first, then the sub-users'.
        /// </summary>
        public async Task PopulateAsync(MainUser mainUser)
        {
            // The provider is filled first; sub-user population starts only after it is awaited.
            await _gameUserProvider.InitAsync(mainUser).ConfigureAwait(false);
            await _subUserController.PopulateAsync().ConfigureAwait(false);
        }

        public void Clear()
        {
            // Clearing goes sub-users first, then the provider, the reverse of PopulateAsync.
            _subUserController.Clear();
            _gameUserProvider.Clear();
        }

        /// <summary>
        /// Change sets cover only this game's users; the parameterless overload below covers all of
        /// them.
        /// </summary>
        public IObservable<IChangeSet<GameUser>> GetGameUsersChangeSetObservable(string gameId) =>
            _gameUserProvider.GameUsers.Connect().Filter(u => u.GameId == gameId);

        public IObservable<IChangeSet<GameUser>> GetGameUsersChangeSetObservable() => _gameUserProvider.GameUsers.Connect();
    }
}

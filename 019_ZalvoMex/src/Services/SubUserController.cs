/*
 * Loads the sub users at start and keeps the agent's account list in step with their game users.
 * PopulateAsync clears, subscribes to game-user changes, signs in each stored sub user that has a
 * session secret, and adds that user's registered games as game users. The subscription is set up
 * before any sign-in. Clear ends the subscription and drops the sub user cache. RegisterEvent also
 * works on its own and replaces any earlier subscription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

using AutoMapper;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using DynamicData;
using DynamicData.Alias;
using System.Reactive.Disposables;
using Splat;

namespace ZalvoMex.Services
{
    public class SubUserController : ISubUserController
    {
        private readonly Lazy<IGameUserContext> _lazyGameUserContext;
        private readonly Lazy<IGameContext> _lazyGameContext;
        private readonly Lazy<IGameUserProvider> _lazyGameUserProvider;
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        private readonly Lazy<ISubUserInfoService> _lazySubUserInfoService;
        private readonly ILogHandler _logHandler;
        private readonly IMapper _mapper;
        /// <summary>
        /// Set at each PopulateAsync and used only in its log line.
        /// </summary>
        private DateTime _trackingTime;
        private CompositeDisposable _userDisposables;

        public SubUserController(Lazy<IGameUserContext> lazyGameUserContext, Lazy<IGameContext> lazyGameContext, Lazy<IGameUserProvider> lazyGameUserProvider,
            Lazy<ILanleDorAgentService> lazyLanleDorAgentService, Lazy<ISubUserInfoService> lazySubUserInfoService, ILogHandler logHandler)
        {
            _lazyGameUserContext = lazyGameUserContext;
            _lazyGameContext = lazyGameContext;
            _lazyGameUserProvider = lazyGameUserProvider;
            _lazyLanleDorAgentService = lazyLanleDorAgentService;
            _lazySubUserInfoService = lazySubUserInfoService;
            _logHandler = logHandler;
        }

        /// <summary>
        /// Starts tracking from now (see <see cref="RegisterEvent"/>), then loads the sub users: each
        /// account saved with its session signs in again, on gates of its own, and is a game user of
        /// the games registered to it.
        /// </summary>
        public async Task PopulateAsync()
        {
            // Clear first drops any earlier subscription and the cached list, so GetAllAsync below
            // reads storage again.
            Clear();
            _trackingTime = DateTime.Now;
            RegisterEvent();
            _logHandler?.WriteLog($"[{nameof(SubUserController)}] tracking sub users from {_trackingTime:O}");
            var subUserInfoService = _lazySubUserInfoService.Value;
            // The loop runs over a copy of the cached list.
            foreach (var userInfo in (await subUserInfoService.GetAllAsync().ConfigureAwait(false)).ToList())
            {
                // Users without a stored session secret are skipped rather than signed in.
                if (await subUserInfoService.GetSessionSecretAsync(userInfo).ConfigureAwait(false) == null)
                    continue;
                // The sign-in service is fetched from the locator for each user, and its SubUser
                // is read right after a successful sign-in.
                var subSignInService = Locator.Current.GetService<SubSignInService>();
                // A failed sign-in adds no game users and the loop moves on. On success one
                // GameUser is made per registered game id, so two registered games give two game
                // users added in one call.
                if ((await subSignInService.SignInAsync(userInfo).ConfigureAwait(false)).IsSuccess)
                    await _lazyGameUserProvider.Value.AddSubUsersAsync(subSignInService.SubUser.Info.RegisteredGameList
                        .Select(x => new GameUser(subSignInService.SubUser, x.RegisteredGameId)).ToArray()).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Stops tracking and drops the cached sub users.
        /// </summary>
        public void Clear()
        {
            // Disposing the composite ends the game-user subscription.
            _userDisposables?.Dispose();
            _userDisposables = null;
            // The sub user list will be read from storage again on next use.
            _lazySubUserInfoService.Value.Cleanup();
        }

        /// <summary>
        /// A sub user's game user that is added is registered as an account of that game with the
        /// agent, and one that is removed is taken off it.
        /// </summary>
        public void RegisterEvent()
        {
            // Any earlier subscription is disposed first, so repeated calls never leave two
            // handlers.
            _userDisposables?.Dispose();
            _userDisposables = new CompositeDisposable();
            _lazyGameUserContext.Value.GetGameUsersChangeSetObservable()
                .Subscribe(OnGameUsersChanged)
                .DisposeWith(_userDisposables);
        }

        private void OnGameUsersChanged(IChangeSet<GameUser> changes)
        {
            // Each item of a range change becomes its own entry, so a range of three users gives
            // three agent calls. Replace, move and refresh changes fall through the switch and are
            // ignored.
            foreach (var change in changes.Flatten())
            {
                // Changes whose user is not a SubUser are skipped.
                if (!(change.Current.User is SubUser subUser))
                    continue;
                switch (change.Reason)
                {
                    case ListChangeReason.Add:
                    case ListChangeReason.AddRange:
                        // The agent gets the sub user's UserId with the game id. The call is not
                        // awaited, so its result and any failure are discarded; the same holds for
                        // removal below.
                        _ = _lazyLanleDorAgentService.Value.AddAccountAsync(subUser.Info.UserId, change.Current.GameId);
                        break;
                    case ListChangeReason.Remove:
                    case ListChangeReason.RemoveRange:
                    case ListChangeReason.Clear:
                        _ = _lazyLanleDorAgentService.Value.RemoveAccountAsync(subUser.Info.UserId, change.Current.GameId);
                        break;
                }
            }
        }
    }
}

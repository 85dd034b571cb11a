using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

using AutoMapper;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using DynamicData;
using DynamicData.Alias;
using System.Reactive.Disposables;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Keeps sub users in step with game users and the agent.
    /// </summary>
    public class SubUserController : ISubUserController
    {
        /// <summary>
        /// Lazy dependencies, so the controller can be built before these services exist.
        /// </summary>
        private readonly Lazy<IGameUserContext> _lazyGameUserContext;
        private readonly Lazy<IGameContext> _lazyGameContext;
        private readonly Lazy<IGameUserProvider> _lazyGameUserProvider;
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        private readonly Lazy<ISubUserInfoService> _lazySubUserInfoService;
        private readonly ILogHandler _logHandler;
        private readonly IMapper _mapper;
        /// <summary>
        /// Time from which sub user changes are tracked.
        /// </summary>
        private DateTime _trackingTime;
        /// <summary>
        /// Holds the subscriptions for the current user, released together when the user changes.
        /// </summary>
        private CompositeDisposable _userDisposables;
    }
}

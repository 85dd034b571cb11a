using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using AutoMapper;
using Formula.Agents.PririTro;
using Formula.Agents.PririTro.Models;
using Formula.Core.Extensions;
using Formula.Core.Types;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using ZalvoMex.Helpers;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Modules;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.PurpleOn
{
    /// <summary>
    /// Manages the remote-play proxy and agent and answers game control requests.
    /// </summary>
    public class PurpleOnService : IPurpleOnService
    {
        private readonly AppManager _appManager;
        private readonly IAppServiceContainer _appServiceContainer;
        /// <summary>
        /// Delays in milliseconds used around connection checks and proxy connect and disconnect.
        /// </summary>
        private readonly int _connectionCheckDelay;
        private readonly int _connectProxyDelay;
        private readonly int _disconnectProxyDelay;
        private readonly IFrontViewController _frontViewController;
        private readonly IGameChecker _gameChecker;
        private readonly IGameContext _gameContext;
        private readonly IGamePlayManager _gamePlayManager;
        private readonly IGamePlayValidator _gamePlayValidator;
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;
        private readonly IGameUserContext _gameUserContext;
        private readonly ILogHandler _logHandler;
        private readonly IMaintenanceHandler _maintenanceHandler;
        private readonly IMapper _mapper;
        private readonly IModuleService _moduleService;
        private readonly INavigationViewContext _navigationViewContext;


        /// <summary>
        /// Cap on proxy reconnect attempts; compared with _proxyReconnectCount.
        /// </summary>
        private readonly int _proxyReconnectCountLimit;
        private readonly IDalsaNexManager _dalsaNexManager;
        private readonly PurpleOnContext _purpleOnContext;
        private readonly IPurpleOnProxyManager _purpleOnProxyManager;
        private readonly IPurpleOnStatusProcessor _purpleOnStatusProcessor;

        /// <summary>
        /// The <see cref="ILanleDorAgentService" /> instance.
        /// </summary>
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly ISharedMemoryHandler _sharedMemoryHandler;
        private readonly ISystemTrayService _systemTrayService;
        private readonly IUpdateCenterContextSupplier _updateContextSupplier;
        /// <summary>
        /// Requests still in progress, kept until a response is sent.
        /// </summary>
        private readonly IList<RequestBase> _workingRequests;


        #region Private Members

        /// <summary>
        /// Subscriptions released together on shutdown.
        /// </summary>
        private CompositeDisposable _disposables;
        /// <summary>
        /// Watches heartbeats to detect a lost connection.
        /// </summary>
        private HeartbeatChecker _heartbeatChecker;

        private IDisposable _initDisposable;
        /// <summary>
        /// Reconnect attempts so far; counted against the limit above.
        /// </summary>
        private int _proxyReconnectCount;

        #endregion Private Members
    }
}

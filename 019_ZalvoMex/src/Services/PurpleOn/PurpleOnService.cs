/*
 * Starts and watches the remote-play proxy program and answers the game control requests it
 * relays. ProxyStart launches the proxy from the remote-play module's folder and subscribes a loop
 * that tries to connect; on success the loop installs a heartbeat checker and sends the saved
 * auto-run setting. When the heartbeat stops, the proxy is started again, up to a fixed count.
 * Requests arrive on the proxy manager's event, attached in the constructor, are run through the
 * game play manager or the agent, and are answered with a response code. The members that throw
 * NotSupportedException do nothing else.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Formula.Data.Launcher;
using Formula.Data.Modules;
using Formula.Services.Platform.Services;
using ZalvoMex.Infrastructure;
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
    public class PurpleOnService : IPurpleOnService
    {
        private readonly AppManager _appManager;
        private readonly IAppServiceContainer _appServiceContainer;
        /// <summary>
        /// Milliseconds between a connect call and the IsConnected check; 500 from the constructor.
        /// </summary>
        private readonly int _connectionCheckDelay;
        /// <summary>
        /// Milliseconds waited before each connect attempt; 1000 from the constructor, so the first
        /// attempt comes a second after ProxyStart.
        /// </summary>
        private readonly int _connectProxyDelay;
        private readonly int _disconnectProxyDelay;
        private readonly IFrontViewController _frontViewController;
        private readonly IGameChecker _gameChecker;
        private readonly IGameContext _gameContext;
        private readonly Lazy<IGamePlayManager> _lazyGamePlayManager;
        private readonly IGamePlayValidator _gamePlayValidator;
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;
        private readonly IGameUserContext _gameUserContext;
        private readonly ILogHandler _logHandler;
        private readonly IMaintenanceHandler _maintenanceHandler;
        private readonly IMapper _mapper;
        private readonly IModuleService _moduleService;
        private readonly INavigationViewContext _navigationViewContext;


        /// <summary>
        /// Set to 10; it caps both the attempts of one connect loop and the heartbeat-driven
        /// restarts over this instance's life.
        /// </summary>
        private readonly int _proxyReconnectCountLimit;
        private readonly IDalsaNexManager _dalsaNexManager;
        private readonly PurpleOnContext _purpleOnContext;
        private readonly IPurpleOnProxyManager _purpleOnProxyManager;
        private readonly IPurpleOnStatusProcessor _purpleOnStatusProcessor;

        /// <summary>
        /// The <see cref="ILanleDorAgentService" /> instance.
        /// </summary>
        private readonly Lazy<ILanleDorAgentService> _lazyLanleDorAgentService;
        private readonly SelfUpdateContext _selfUpdateContext;
        private readonly ISharedMemoryHandler _sharedMemoryHandler;
        private readonly ISystemTrayService _systemTrayService;
        private readonly IUpdateCenterContextSupplier _updateContextSupplier;
        private readonly IList<RequestBase> _workingRequests;


        #region Private Members

        private CompositeDisposable _disposables;
        /// <summary>
        /// Non-null only while a connected proxy is watched; replaced on each successful connect
        /// and cleared when the heartbeat stops or the proxy closes.
        /// </summary>
        private HeartbeatChecker _heartbeatChecker;

        /// <summary>
        /// Subscription to the running connect loop; disposing it cancels the token that the loop's
        /// delays wait on.
        /// </summary>
        private IDisposable _initDisposable;
        /// <summary>
        /// Counts heartbeat-driven restarts; it is only incremented and never reset by a successful
        /// connect.
        /// </summary>
        private int _proxyReconnectCount;

        #endregion Private Members

        /// <summary>
        /// Launch switches and the proxy's place: the gate and network from the config and options,
        /// the user from the signed-in CLI gate, the program from the remote-play module's config.
        /// </summary>
        private readonly LauncherAppConfig _launcherAppConfig;
        private readonly ExecutingOptions _options;
        private readonly CliGate _cliGate;
        private readonly IList<IModuleConfig> _moduleConfigs;
        /// <summary>
        /// The general page's remote-play auto run, told to each proxy once connected.
        /// </summary>
        private readonly AppSetting _appSetting;

        /// <summary>
        /// Takes what the implemented members use; the other collaborators above come in with
        /// the members that need them.
        /// </summary>
        public PurpleOnService(IPurpleOnProxyManager purpleOnProxyManager, ILogHandler logHandler, LauncherAppConfig launcherAppConfig,
            ExecutingOptions options, CliGate cliGate, IList<IModuleConfig> moduleConfigs, Lazy<IGamePlayManager> lazyGamePlayManager,
            Lazy<ILanleDorAgentService> lazyLanleDorAgentService, AppSetting appSetting)
        {
            _appSetting = appSetting;
            _purpleOnProxyManager = purpleOnProxyManager;
            _lazyGamePlayManager = lazyGamePlayManager;
            _lazyLanleDorAgentService = lazyLanleDorAgentService;
            // From here on, requests relayed by the proxy manager reach OnPurpleOnMessageReceived,
            // whether or not this instance started the proxy.
            _purpleOnProxyManager.PurpleOnMessageReceived += OnPurpleOnMessageReceived;
            _logHandler = logHandler;
            _launcherAppConfig = launcherAppConfig;
            _options = options;
            _cliGate = cliGate;
            _moduleConfigs = moduleConfigs;
            _connectProxyDelay = 1000;
            _connectionCheckDelay = 500;
            _proxyReconnectCountLimit = 10;
        }

        /// <summary>
        /// PurpleOnExecutor reports the module as running exactly when this is true.
        /// </summary>
        public bool IsConnected => _purpleOnProxyManager.IsConnected;

        /// <summary>
        /// Tells the proxy the launcher's language.
        /// </summary>
        public void SendPurpleLanguage(string languageCode)
        {
            // Sent as a TextLang config message, with no check that a proxy is connected.
            _purpleOnProxyManager.SendMessage(MessageIdsToProxy.PurpleConfig, new PurpleConfigResult(PurpleConfigType.TextLang, languageCode));
        }

        /// <summary>
        /// Tells the proxy whether the remote-play agent starts by itself.
        /// </summary>
        public void SendPurpleOnAutoRun(bool isPurpleOnAutoRun)
        {
            // Also sent by the connect loop after every successful connect, with the general
            // page's setting.
            _purpleOnProxyManager.SendMessage(MessageIdsToProxy.PurpleConfig, new PurpleConfigResult(PurpleConfigType.AutoRun, isPurpleOnAutoRun));
        }

        /// <summary>
        /// Starts the proxy program of the remote-play module on a free port, then connects to it
        /// (a try each connect delay, up to the reconnect limit), tells it the saved auto run and
        /// watches its heartbeat; a lost proxy is started again while the limit allows.
        /// </summary>
        public void ProxyStart()
        {
            // Only the first module with the PurpleOn pod is used.
            var module = _moduleConfigs.FirstOrDefault(m => m.ModulePod == ModulePods.PurpleOn);
            if (module == null)
            {
                _logHandler.WriteLog("[PurpleOnService] no remote-play module is configured");
                return;
            }

            // A null folder or exe path counts as empty; e.g. folder "on" with no exe path gives
            // the launcher directory plus "on".
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, module.InstallFolder ?? string.Empty, module.ExeFilePath ?? string.Empty);
            // A config without a CLI gate gives a null host and port 0. Environment.TickCount is
            // cast to uint, so a negative count wraps to a large value in the default unchecked
            // context.
            var info = new PurpleOnProxyStartInfo(_purpleOnProxyManager.GetPort(), _launcherAppConfig.CliGate?.Host, _launcherAppConfig.CliGate?.Port ?? 0,
                _cliGate.UserId, (int)_options.ServiceNetwork, path, CultureInfo.CurrentUICulture.Name, RegionInfo.CurrentRegion.TwoLetterISORegionName,
                0, (uint)Environment.TickCount, 0, _options.AccountCompanyCode.ToString());
            _logHandler.WriteLog($"[PurpleOnService] proxy start {info}");
            _purpleOnProxyManager.Start(info, true);
            // Any earlier connect loop is cancelled first, so two loops never race to install
            // heartbeat checkers.
            _initDisposable?.Dispose();
            // Subscribing starts the loop at once; its token is cancelled when _initDisposable is
            // disposed.
            _initDisposable = Observable.FromAsync(ConnectProxyAsync).Subscribe();
        }

        public void ProxyClose()
        {
            // The loop is cancelled before the checker goes, so it cannot install a new checker
            // after this close.
            _initDisposable?.Dispose();
            _heartbeatChecker?.Dispose();
            // Nulled so a later heartbeat stop or close finds nothing to dispose.
            _heartbeatChecker = null;
            _purpleOnProxyManager.Close();
        }

        private async System.Threading.Tasks.Task ConnectProxyAsync(System.Threading.CancellationToken cancellationToken)
        {
            // With the limit of 10, a proxy that never answers costs at least 10 x (1000 + 500) ms
            // = 15 s before the failure is logged.
            for (var attempt = 0; attempt < _proxyReconnectCountLimit && !cancellationToken.IsCancellationRequested; attempt++)
            {
                // A cancelled token throws out of the delay and ends the loop without the failure
                // log.
                await System.Threading.Tasks.Task.Delay(_connectProxyDelay, cancellationToken).ConfigureAwait(false);
                _purpleOnProxyManager.Connect();
                await System.Threading.Tasks.Task.Delay(_connectionCheckDelay, cancellationToken).ConfigureAwait(false);
                // Checked once after a fixed wait: a proxy that connects later than that counts as
                // failed, and Connect is called again on the next attempt.
                if (!_purpleOnProxyManager.IsConnected)
                    continue;

                // A checker from an earlier connection is disposed, so only one watches the proxy.
                _heartbeatChecker?.Dispose();
                _heartbeatChecker = new HeartbeatChecker(_purpleOnProxyManager);
                // Subscribed before Start, so a stop raised at once is heard.
                _heartbeatChecker.HeartbeatStopped += OnHeartbeatStopped;
                _heartbeatChecker.Start();
                _logHandler.WriteLog("[PurpleOnService] proxy connected");
                // The proxy hears the auto-run setting on every connect, restarts included.
                SendPurpleOnAutoRun(_appSetting.GeneralSetting.RunPurpleOn);
                return;
            }

            // No checker exists after this, so no heartbeat stop will start the proxy again.
            _logHandler.WriteLog("[PurpleOnService] proxy not connected");
        }

        private void OnHeartbeatStopped(object sender, EventArgs e)
        {
            // The stopped checker is dropped before the restart, whose connect loop installs its
            // own.
            _heartbeatChecker?.Dispose();
            _heartbeatChecker = null;
            // Pre-increment against the limit of 10: stops 1 to 10 restart the proxy, and the
            // eleventh leaves it down.
            if (++_proxyReconnectCount <= _proxyReconnectCountLimit)
                ProxyStart();
        }

        /// <summary>
        /// A remote device's game control, through the proxy: the game runs, its update is checked
        /// or started, its files are checked, or it is closed through the agent; the device is
        /// answered with the request's command, game and account and the outcome's code.
        /// </summary>
        private async void OnPurpleOnMessageReceived(object sender, PurpleOnProxyEventArgs e)
        {
            // Only game control requests are handled; other requests get no reply.
            if (!(e.Request is GameControlRequest request))
                return;
            // async void is awaited by nothing, so the outer catch is the only place its
            // exceptions are handled.
            try
            {
                PurpleOnResponseCode code;
                // Only these two exception types become response codes; any other skips the reply
                // and reaches the outer log.
                try
                {
                    // ConfigureAwait(false): the reply is sent from whatever thread the control
                    // finished on.
                    code = await ControlGameAsync(request).ConfigureAwait(false);
                }
                catch (ArgumentException)
                {
                    code = PurpleOnResponseCode.NotFoundGame;
                }
                catch (FileNotFoundException)
                {
                    code = PurpleOnResponseCode.IsNotInstalled;
                }

                _logHandler.WriteLog($"[PurpleOnService] {request}: {code}");
                _purpleOnProxyManager.SendMessage(MessageIdsToProxy.GameControl, new GameControlResult(request.ControlType, request.GameId, request.UserId, code));
            }
            catch (Exception ex)
            {
                // This also catches a failing SendMessage, so a reply that could not be sent
                // leaves only this log entry.
                _logHandler.WriteException(ex, $"[PurpleOnService] {request}");
            }
        }

        private async System.Threading.Tasks.Task<PurpleOnResponseCode> ControlGameAsync(GameControlRequest request)
        {
            // Resolved on the first control request, not at construction.
            var gamePlayManager = _lazyGamePlayManager.Value;
            switch (request.ControlType)
            {
                case GameControlType.Start:
                    // Success once RunGameAsync completes without throwing; its outcome is not
                    // otherwise inspected.
                    await gamePlayManager.RunGameAsync(request.UserId, request.GameId, true).ConfigureAwait(false);
                    return PurpleOnResponseCode.Success;
                case GameControlType.Exit:
                    // The agent does not answer a close: whether the game runs for the account is asked first.
                    var agent = _lazyLanleDorAgentService.Value;
                    // Both calls short-circuit: a game not running for the account is not closed,
                    // and that case, like a close returning false, answers NotFoundProcess.
                    return await agent.CheckRunGameAsync(request.GameId, request.UserId).ConfigureAwait(false)
                           && await agent.CloseOneGameAsync(request.GameId, request.UserId).ConfigureAwait(false)
                        ? PurpleOnResponseCode.Success : PurpleOnResponseCode.NotFoundProcess;
                case GameControlType.UpdateCheck:
                    return await gamePlayManager.NeedsUpdateAsync(request.GameId).ConfigureAwait(false) ? PurpleOnResponseCode.NeedUpdate : PurpleOnResponseCode.Success;
                case GameControlType.Update:
                    return await gamePlayManager.StartUpdateAsync(request.UserId, request.GameId, UpdateRequestType.Normal).ConfigureAwait(false)
                        ? PurpleOnResponseCode.Success : PurpleOnResponseCode.Updating;
                case GameControlType.FileCheck:
                // RecoveringFiles runs the same file check with ForceUpdate instead of Normal;
                // both answer Success once the call returns.
                case GameControlType.RecoveringFiles:
                    await gamePlayManager.StartCheckFilesAsync(request.UserId, request.GameId,
                        request.ControlType == GameControlType.RecoveringFiles ? UpdateRequestType.ForceUpdate : UpdateRequestType.Normal).ConfigureAwait(false);
                    return PurpleOnResponseCode.Success;
                default:
                    // Any other control type answers Undefined rather than throwing.
                    return PurpleOnResponseCode.Undefined;
            }
        }

        /// <summary>
        /// Tells the proxy to start the remote-play agent.
        /// </summary>
        public void AgentStart()
        {
            _purpleOnProxyManager.SendMessage(MessageIdsToProxy.StartOrExitAgent, new AgentCommandStartRequest());
        }

        // Nothing in the program calls the members below, and their steps (agent restart, game
        // responses) are not in the fields or the libraries: they are left unsupported.
        public void AgentRestart() => throw new NotSupportedException();

        public void ProgressChanged(string userId, string gameId, int progress, GameControlType gameControlType) => throw new NotSupportedException();

        public void WriteSignInResult(PurpleRunStatus status) => throw new NotSupportedException();

        public void WriteAlready() => throw new NotSupportedException();

        public System.Threading.Tasks.Task RefreshAgentStatusAsync() => throw new NotSupportedException();

        public void SendGameResponse(GameControlRequest request, GameStateResult stateResult, PurpleOnResponseCode code, string logKey) => throw new NotSupportedException();

        public void SendGameUpdateResponse(GameControlRequest request, GameStateResult stateResult, string logKey) => throw new NotSupportedException();

        public void SupportPurpleOnGamesUpdated(IEnumerable<GamePods> beforeGames, IEnumerable<GamePods> currentGames) => throw new NotSupportedException();
    }
}

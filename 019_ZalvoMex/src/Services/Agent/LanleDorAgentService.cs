/*
 * Fronts the agent manager for the launcher. The constructor registers this object with the
 * manager as an event handler keyed by its class name, and Dispose removes that key, so agent
 * events reach OnWebSocketClose and OnCommonResponse only in between. Most calls forward straight
 * to the manager. The service itself keeps the signed-in main user, the last boss key asked for
 * and the in-game overlay flag. StartAgentAsync connects first, then syncs the game accounts and
 * resends a boss key saved earlier, and box tool messages are routed by code to the box handler
 * manager.
 */
using Formula.Agents.Handlers;
using Formula.Agents.Managers;
using Formula.Core.Handlers;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Newtonsoft.Json;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Formula.Core.Helpers;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Purple 존에셋 에이전트 서비스
    /// </summary>
    public sealed class LanleDorAgentService : LanleDorAgentEventHandlerBase, IDisposable, ILanleDorAgentService
    {
        /// <summary>
        /// Purple Box 게임 ID
        /// </summary>
        private const string PurpleBoxGameId = "PurpleBox";

        /// <summary>
        /// 은닉키
        /// </summary>
        private string _shortcutBossKey;

        /// <summary>
        /// App 매니저
        /// </summary>
        private readonly AppManager _appManager;

        /// <summary>
        /// 핵심 속성 핸들러
        /// </summary>
        private readonly ICorePropertyHandler _corePropertyHandler;

        /// <summary>
        /// 게임 사용자 특성 핸들러
        /// </summary>
        private readonly IGameUserCharacterHandler _gameUserCharacterHandler;

        /// <summary>
        /// 지연된 게임 사용자 컨텍스트
        /// </summary>
        private readonly Lazy<IGameUserContext> _lazyGameUserContext;

        /// <summary>
        /// 지연된 Purple 토크 센더
        /// </summary>
        private readonly Lazy<IPurpleTalkSender> _lazyPurpleTalkSender;

        /// <summary>
        /// Purple 박스 처리 매니저
        /// </summary>
        private readonly PurpleBoxHandlerManager _purpleBoxHandlerManager;

        /// <summary>
        /// Purple 존 에이전트 오류 로거
        /// </summary>
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;

        /// <summary>
        /// Purple 존 에이전트 매니저
        /// </summary>
        private readonly LanleDorAgentManager _lanleDorAgentManager;

        /// <summary>
        /// 메인 사용자
        /// </summary>
        private MainUser _mainUser;

        /// <summary>
        /// 메인 사용자 항목 키
        /// </summary>
        private string _mainUserGuid;

        /// <summary>
        /// 해제 여부
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// 에이전트 이벤트
        /// </summary>
        private EventHandler<EventArgs> _agentEvent;

        /// <summary>
        /// 에이전트 상태 변경 이벤트
        /// </summary>
        private EventHandler<bool> _agentStateChanged;

        /// <summary>
        /// Starts false and changes only in SetUseInGameOverlayAsync, after the agent accepts a new
        /// value; stopping or cleaning up leaves it as it is.
        /// </summary>
        private bool _useInGameOverlay;

        public LanleDorAgentService(AppManager appManager, ICorePropertyHandler corePropertyHandler, IGameUserCharacterHandler gameUserCharacterHandler,
            Lazy<IGameUserContext> lazyGameUserContext, Lazy<IPurpleTalkSender> lazyPurpleTalkSender, PurpleBoxHandlerManager purpleBoxHandlerManager,
            ILanleDorAgentLogger lanleDorAgentLogger, LanleDorAgentManager lanleDorAgentManager)
        {
            _appManager = appManager;
            _corePropertyHandler = corePropertyHandler;
            _gameUserCharacterHandler = gameUserCharacterHandler;
            _lazyGameUserContext = lazyGameUserContext;
            _lazyPurpleTalkSender = lazyPurpleTalkSender;
            _purpleBoxHandlerManager = purpleBoxHandlerManager;
            _lanleDorAgentLogger = lanleDorAgentLogger;
            _lanleDorAgentManager = lanleDorAgentManager;
            // Dispose removes the handler by this same key, so the two names must stay alike or
            // the manager keeps calling a disposed service.
            _lanleDorAgentManager.AddHandler(nameof(LanleDorAgentService), this);
        }

        /// <summary>
        /// Read from the manager on each access; nothing here caches the connection state.
        /// </summary>
        public bool IsConnected => _lanleDorAgentManager.IsConnected;

        public bool UseInGameOverlay => _useInGameOverlay;

        /// <summary>
        /// Raised only from SetUseInGameOverlayAsync, with the new flag value as the argument.
        /// </summary>
        public event EventHandler<bool> UseInGameOverlayChanged
        {
            add => _agentStateChanged += value;
            remove => _agentStateChanged -= value;
        }

        /// <summary>
        /// Raised from OnWebSocketClose with EventArgs.Empty; StopAgentAsync and ExitAgentAsync
        /// raise nothing here themselves.
        /// </summary>
        public event EventHandler<EventArgs> Disconnected
        {
            add => _agentEvent += value;
            remove => _agentEvent -= value;
        }

        public override void OnWebSocketClose()
        {
            _agentEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A box tool's message (a call of the tool's, in JSON) goes to the handler of the tool's
        /// code; a message of a tool with no handler is logged.
        /// </summary>
        public override void OnCommonResponse(PurpleAgentRemote.protocol.Common.Response.CommonEventArgs res)
        {
            var handler = _purpleBoxHandlerManager.Get(res.Code);
            if (handler == null)
            {
                // An unknown code is dropped after logging; the caller sees no error.
                _lanleDorAgentLogger.WriteFileLog($"[{nameof(LanleDorAgentService)}] a message of {res.Code}, which has no handler");
                return;
            }

            // Malformed JSON in the message makes JsonConvert throw here, and nothing in this
            // method catches it.
            handler.ExecuteFunction(JsonConvert.DeserializeObject<PurpleBoxCommonResponseMessage>(res.Message));
        }

        /// <summary>
        /// The manager takes the game id first, so the two arguments swap places on the way
        /// through; RemoveAccountAsync below does the same.
        /// </summary>
        public Task<bool> AddAccountAsync(string userGuid, string gameId) => _lanleDorAgentManager.CreateInstanceAsync(gameId, userGuid);

        public Task<bool> RemoveAccountAsync(string userGuid, string gameId) => _lanleDorAgentManager.DeleteInstanceAsync(gameId, userGuid);

        public Task<bool> SaveShortcutBossKeyAsync(string key)
        {
            // Kept before sending, so StartAgentAsync can send it again after the next connect
            // whatever this send returns.
            _shortcutBossKey = key;
            return _lanleDorAgentManager.SaveShortcutBossKeyAsync(key);
        }

        /// <summary>
        /// The user guid moves from last to second place for the manager; a null guid is passed on
        /// as it is.
        /// </summary>
        public Task<bool> SendNotificationAsync(string gameCode, string message, bool useTts, string userGuid = null) =>
            _lanleDorAgentManager.SendNotificationAsync(gameCode, userGuid, message, useTts);

        public Task<bool> SendPurpleBoxMessageAsync(string purpleBoxCode, PurpleBoxCommonMessage message) =>
            _lanleDorAgentManager.SendPurpleBoxMessageAsync(purpleBoxCode, message);

        /// <summary>
        /// Connects as the main user, then hands the agent the game accounts to keep; a boss key
        /// saved before the connection is sent again.
        /// </summary>
        public async Task StartAgentAsync(MainUser mainUser, IDictionary<string, List<string>> gameUserIds)
        {
            _mainUser = mainUser;
            _mainUserGuid = mainUser.Info.UserId;
            // Connect data: the main user's id, this assembly's version, false, the app data
            // folder and the core's user flow session id.
            var parameter = new AgentConnectParameter(_mainUserGuid, GetType().Assembly.GetName().Version.ToString(), false,
                DirectoryHelper.GetAppDataPath(), _corePropertyHandler.UserFlowSessionId);
            // Any result but Connected ends the start quietly: no account sync, no boss key
            // resend, and no exception.
            if (await _lanleDorAgentManager.RunAsync(parameter).ConfigureAwait(false) != AgentConnection.Connected)
                return;
            // Syncing only runs once connected, so the game accounts go to a connected agent.
            await _lanleDorAgentManager.GetSyncInstanceListAsync(gameUserIds).ConfigureAwait(false);
            // A null or empty key was never saved, so nothing is resent.
            if (!string.IsNullOrEmpty(_shortcutBossKey))
                await _lanleDorAgentManager.SaveShortcutBossKeyAsync(_shortcutBossKey).ConfigureAwait(false);
        }

        public Task StopAgentAsync()
        {
            // Stop forgets the user as Cleanup does but also stops the agent; the boss key stays
            // for the next start.
            _mainUser = null;
            _mainUserGuid = null;
            return _lanleDorAgentManager.StopAsync();
        }

        public Task ExitAgentAsync()
        {
            // Exit is a synchronous call, wrapped in a completed task to fit the async interface.
            _lanleDorAgentManager.Exit();
            return Task.CompletedTask;
        }

        public Task<bool> CloseOneGameAsync(string gameId, string userId) => _lanleDorAgentManager.CloseOneGameAsync(gameId, userId);

        /// <summary>
        /// The manager's overload without arguments answers for any game; CheckRunGameAsync below
        /// asks about one game.
        /// </summary>
        public Task<bool> CheckRunGameAnyAsync() => _lanleDorAgentManager.CheckRunGameAsync();

        public Task<bool> CheckRunGameAsync(string gameId, string userGuid = null) => _lanleDorAgentManager.CheckRunGameAsync(gameId, userGuid);

        /// <summary>
        /// Forgets the signed-in user; the agent keeps running.
        /// </summary>
        public void Cleanup()
        {
            _mainUser = null;
            _mainUserGuid = null;
        }

        public Task<bool> CheckUpdatingAsync(UpdateRequestParameter parameter) => _lanleDorAgentManager.CheckUpdatingAsync(parameter);

        public Task<ActionResult> StartUpdateAsync(UpdateStartRequestParameter parameter) => _lanleDorAgentManager.StartUpdateAsync(parameter);

        public Task<ActionResult> StopUpdateAsync(UpdateRequestParameter parameter) => _lanleDorAgentManager.StopUpdateAsync(parameter);

        public Task<ActionResult> RunPurpleBoxAsync(PurpleBoxParameter parameter) => _lanleDorAgentManager.RunPurpleBoxAsync(parameter);

        /// <summary>
        /// Closes every running box, not one by code.
        /// </summary>
        public Task<bool> ClosePurpleBoxAsync() => _lanleDorAgentManager.CloseAllPurpleBoxAsync();

        public Task<bool> CheckRunPurpleBoxAsync(string purpleBoxCode) => _lanleDorAgentManager.CheckRunPurpleBoxAsync(purpleBoxCode);

        public Task<bool> SendPurpleLanguageAsync(string language = null) => _lanleDorAgentManager.SendPurpleLanguageAsync(language);

        public Task<bool> SetControllerStateAsync(bool isEnableInputMapping) => _lanleDorAgentManager.SetControllerStateAsync(isEnableInputMapping);

        /// <summary>
        /// The flag follows the agent's answer; a change is announced.
        /// </summary>
        public async Task<bool> SetUseInGameOverlayAsync(bool useInGameOverlay)
        {
            // The second argument is always false from here.
            var result = await _lanleDorAgentManager.SetUseInGameOverlayAsync(useInGameOverlay, false).ConfigureAwait(false);
            // The flag and event follow only an accepted, real change: with the flag false, asking
            // true raises the event with true when the agent answers true, and nothing happens
            // when it answers false or the flag was already true.
            if (result && _useInGameOverlay != useInGameOverlay)
            {
                _useInGameOverlay = useInGameOverlay;
                _agentStateChanged?.Invoke(this, useInGameOverlay);
            }
            // The agent's answer comes back even when the flag did not change.
            return result;
        }

        public void Dispose()
        {
            // A second Dispose returns here, so RemoveHandler runs once.
            if (_disposed)
                return;
            _disposed = true;
            // Only unregisters; the agent itself keeps running unless StopAgentAsync or
            // ExitAgentAsync was called.
            _lanleDorAgentManager.RemoveHandler(nameof(LanleDorAgentService));
        }
    }
}

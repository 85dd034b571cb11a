/*
 * Wraps a Remote client for a local agent, turning each public call into an action object that
 * LanleDorAgentActionInvoker runs and returning that invocation's task. Remote events are wired to
 * handlers in the base event manager at construction and unwired in Dispose. Update callbacks go
 * to an UpdateEventManager, which holds the handlers StartUpdateAsync adds by game id. The
 * connection is the main shared state: RunAsync, ConnectCoreAsync and WaitConnectingCompletedAsync
 * coordinate through _connectLock, the in-flight connect task and action, a completion flag and a
 * failure timestamp. CloseAsync sets _isClosing so RunAsync refuses new connects, aborts and
 * awaits any pending connect, then sends a disconnect.
 */
using Formula.Agents.Actions;
using Formula.Agents.Handlers;
using Formula.Agents.Models;
using Formula.Domain;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol;
using PurpleAgentRemote.protocol.CharacterInfo.Response;
using PurpleAgentRemote.protocol.CheckRunGame.Response;
using PurpleAgentRemote.protocol.CheckRunGameId.Response;
using PurpleAgentRemote.protocol.CheckRunInstance.Response;
using PurpleAgentRemote.protocol.CheckRunPurpleBox.Response;
using PurpleAgentRemote.protocol.CheckUpdating.Response;
using PurpleAgentRemote.protocol.Common.Response;
using PurpleAgentRemote.protocol.CreateInstance.Response;
using PurpleAgentRemote.protocol.DeleteInstance.Response;
using PurpleAgentRemote.protocol.FileCheck.Response;
using PurpleAgentRemote.protocol.GameStatusEvent.Response;
using PurpleAgentRemote.protocol.GetAccountInfo.Response;
using PurpleAgentRemote.protocol.KickEvent.Response;
using PurpleAgentRemote.protocol.RunPurpleBox.Response;
using PurpleAgentRemote.protocol.SetPurpleControllerState.Response;
using PurpleAgentRemote.protocol.SetPurpleLanguage.Response;
using PurpleAgentRemote.protocol.ShortcutBosskey.Response;
using PurpleAgentRemote.protocol.StartUpdate.Response;
using PurpleAgentRemote.protocol.StopUpdate.Response;
using PurpleAgentRemote.protocol.UseGameOverlay.Response;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Formula.Agents.Managers
{
    /// <summary>
    /// lanledor를 제어하기 위한 기능을 제공함
    /// </summary>
    public sealed class LanleDorAgentManager : LanleDorAgentEventManager, ILanleDorAgentManager
    {
        /// <summary>
        /// 연결 실패 후 재시도 방지 시간
        /// </summary>
        private static readonly TimeSpan _connectFailureCooldown = TimeSpan.FromSeconds(3);

        /// <summary>
        /// lanledor agent action invoker
        /// </summary>
        private readonly LanleDorAgentActionInvoker _lanleDorAgentActionInvoker;

        /// <summary>
        /// lanledor agent logger
        /// </summary>
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;

        /// <summary>
        /// lanledor remote 통신 매니저
        /// </summary>
        private readonly Remote _remote;

        /// <summary>
        /// 게임 업데이트 이벤트 매니저
        /// </summary>
        private readonly UpdateEventManager _updateEventManager;

        /// <summary>
        /// The connect task that RunAsync last started. While it is not completed, further RunAsync
        /// calls return None instead of starting a second attempt. It is read and written under
        /// _connectLock.
        /// </summary>
        private Task<AgentConnection> _connectingTask;
        /// <summary>
        /// The connect action of the latest attempt, kept so WaitConnectingCompletedAsync can abort
        /// it and await its InvokeCoreTask.
        /// </summary>
        private LanleDorAgentConnect _connectingAction;
        /// <summary>
        /// Set true only by a Connected result in ConnectCoreAsync, and cleared at the start of
        /// each attempt and on websocket close. IsConnected also requires the remote to be alive.
        /// It is volatile because IsConnected reads it without the lock.
        /// </summary>
        private volatile bool _isConnectCompleted;
        /// <summary>
        /// True only while CloseAsync runs. RunAsync returns None while it is set, and
        /// ConnectCoreAsync records no failure time for attempts that end during a close.
        /// </summary>
        private volatile bool _isClosing;
        private readonly object _connectLock = new object();
        /// <summary>
        /// UTC time of the last failed connect. MinValue means there is no cooldown, because the
        /// elapsed time measured from it is far above three seconds.
        /// </summary>
        private DateTime _lastConnectFailedUtc = DateTime.MinValue;

        /// <summary>
        /// Builds the remote from rootPath and the company code, then the invoker sharing that
        /// remote and this manager, then the update manager, and subscribes handlers last.
        /// </summary>
        public LanleDorAgentManager(
            ILanleDorAgentLogger lanleDorAgentLogger,
            string rootPath,
            CompanyCode companyCode)
            : base(lanleDorAgentLogger)
        {
            // A null logger throws before anything else is built; rootPath and companyCode are not
            // checked here.
            _lanleDorAgentLogger = lanleDorAgentLogger ?? throw new ArgumentNullException(nameof(lanleDorAgentLogger));
            // The company code's enum name becomes the remote's service region string;
            // UpdateRemoteServiceRegion can replace it later.
            _remote = new Remote(rootPath, companyCode.ToString());
            _lanleDorAgentActionInvoker =
                new LanleDorAgentActionInvoker(_remote, this, lanleDorAgentLogger);
            _updateEventManager = new UpdateEventManager(lanleDorAgentLogger);
            // Registration comes after _updateEventManager exists, because SetUpdateHandlers
            // passes that manager's methods to the remote.
            RegisterRemoteEventHandlers();
        }

        /// <summary>
        /// 리소스를 정리함
        /// </summary>
        public void Dispose()
        {
            // Exit sends a close only if the remote is alive. Handlers are then detached and the
            // invoker cleared and disposed, so the remote is disposed last.
            Exit();
            UnRegisterRemoteEventHandlers();
            RemoveHandlerAll();
            _lanleDorAgentActionInvoker.Clear();
            _lanleDorAgentActionInvoker.Dispose();
            _remote.Dispose();
        }

        /// <summary>
        /// lanledor agent에 연결됐는지 여부
        /// </summary>
        public bool IsConnected => _isConnectCompleted && _remote.IsAlive();

        /// <summary>
        /// 에이전트 프로세스가 실행 중인지 여부
        /// </summary>
        public bool IsRunningAgent => _remote.IsRunningAgent();

        /// <summary>
        /// account 정보 여부
        /// </summary>
        public bool HasAccount => !string.IsNullOrEmpty(_remote.Account);

        /// <summary>
        /// 종료 중인지 여부
        /// </summary>
        public bool IsClosing => _isClosing;

        /// <summary>
        /// 에이전트 포트 번호
        /// </summary>
        public string Port => _remote.Port;

        /// <summary>
        /// 원격지 서비스 리전을 갱신함
        /// </summary>
        /// <param name="companyCode">업체 코드</param>
        public void UpdateRemoteServiceRegion(CompanyCode companyCode)
        {
            // None leaves the current region unchanged, so a missing code never overwrites a
            // region set earlier.
            if (companyCode != CompanyCode.None)
            {
                _remote.ServiceRegion = companyCode.ToString();
            }
        }

        /// <summary>
        /// 실행할 수 있는 게임이 있는지 체크함
        /// </summary>
        public Task<bool> CheckRunGameAsync()
        {
            // The request carries no game or account, unlike the overload below.
            var action = new LanleDorAgentCheckRunGameRequest();
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 실행할 수 있는 게임인지 체크함
        /// </summary>
        /// <param name="gameId">게임 아이디</param>
        /// <param name="userGuid">계정 guid</param>
        public Task<bool> CheckRunGameAsync(string gameId, string userGuid = null)
        {
            // A null or empty userGuid checks by game id alone; otherwise the check targets that
            // game's instance for the given account.
            if (string.IsNullOrEmpty(userGuid))
            {
                var action = new LanleDorAgentCheckRunGameIdRequest(gameId);
                return _lanleDorAgentActionInvoker.InvokeAsync(action);
            }
            else
            {
                var action = new LanleDorAgentCheckRunInstanceRequest(gameId, userGuid);
                return _lanleDorAgentActionInvoker.InvokeAsync(action);
            }
        }

        /// <summary>
        /// Purple box 실행할 수 있는지 체크함
        /// </summary>
        /// <param name="purpleBoxCode">purple box 코드</param>
        public Task<bool> CheckRunPurpleBoxAsync(string purpleBoxCode)
        {
            var action = new LanleDorAgentCheckRunPurpleBoxRequest(purpleBoxCode);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// Closes every box the agent runs, in the remote's service region.
        /// </summary>
        public Task<bool> CloseAllPurpleBoxAsync()
        {
            // The region is read at call time, so a change made by UpdateRemoteServiceRegion
            // applies to every later call.
            var action = new LanleDorAgentCloseAllPurpleBoxRequest(_remote.ServiceRegion);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 게임이 파일을 체크하고 있는지 확인함
        /// </summary>
        public Task<bool> CheckUpdatingAsync(UpdateRequestParameter parameter)
        {
            var action = new LanleDorAgentCheckUpdatingRequest(parameter);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// game을 종료함
        /// </summary>
        /// <param name="gameId">게임 id</param>
        /// <param name="userId">계정 id</param>
        public Task<bool> CloseOneGameAsync(string gameId, string userId)
        {
            var action = new LanleDorAgentGameCloseRequest(gameId, userId);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 게임 인스턴스를 생성함
        /// </summary>
        /// <param name="gameId">게임 id</param>
        /// <param name="userGuid">게임 id by guid</param>
        public Task<bool> CreateInstanceAsync(string gameId, string userGuid)
        {
            var action = new LanleDorAgentCreateRequest(gameId, userGuid);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 게임 인스턴스를 삭제함
        /// </summary>
        /// <param name="gameId">게임 id</param>
        /// <param name="userGuid">게임 id by guid</param>
        public Task<bool> DeleteInstanceAsync(string gameId, string userGuid)
        {
            var action = new LanleDorAgentDeleteRequest(gameId, userGuid);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 에이전트에 종료 요청을 전송함
        /// </summary>
        public void Exit()
        {
            // When the remote does not report itself alive, Exit does nothing.
            if (_remote.IsAlive())
            {
                _remote.Close();
            }
        }

        /// <summary>
        /// agent와 연결을 끊음
        /// </summary>
        public async Task<bool> CloseAsync()
        {
            // Setting the flag first makes RunAsync refuse new connect attempts for the whole
            // close. The finally clears it even if waiting or the disconnect throws.
            _isClosing = true;
            try
            {
                // Pending invoker work is cleared, then any connect attempt is aborted and
                // awaited, so the disconnect is sent only after that attempt has ended.
                _lanleDorAgentActionInvoker.Clear();
                await WaitConnectingCompletedAsync().ConfigureAwait(false);

                var action = new LanleDorAgentDisconnect();
                var result = await _lanleDorAgentActionInvoker.InvokeAsync(action).ConfigureAwait(false);
                _lanleDorAgentLogger.WriteFileLog($"[{nameof(CloseAsync)}] result: {result}, IsAlive: {_remote.IsAlive()}, HasAccount: {HasAccount}");
                return result;
            }
            finally
            {
                // From here on RunAsync may connect again.
                _isClosing = false;
            }
        }

        /// <summary>
        /// 게임인스턴스 목록을 구함
        /// </summary>
        public async Task<IDictionary<string, List<InstanceInfo>>> GetInstanceListAsync()
        {
            var action = new LanleDorAgentAccountRequest();
            var result = await _lanleDorAgentActionInvoker.InvokeAsync<GetAccountInfoEventArgs>(action).ConfigureAwait(false);
            // A null result, a null map and an empty map all give null rather than an empty
            // dictionary, so callers must read null as "no instances".
            if (result?.instanceInfos_?.Any() == true)
            {
                // Copies into a new dictionary so the caller does not hold the event args' own
                // map; the lists inside are the same list objects.
                return new Dictionary<string, List<InstanceInfo>>(result.instanceInfos_);
            }

            return null;
        }

        /// <summary>
        /// account 목록을 동기화한 후 인스턴스 목록을 구함
        /// </summary>
        /// <param name="users">계정 목록</param>
        public Task<IDictionary<string, List<InstanceInfo>>> GetSyncInstanceListAsync(IDictionary<string, List<string>> users)
        {
            var action = new LanleDorAgentSyncAccountRequest(users);
            return _lanleDorAgentActionInvoker.InvokeAsync<IDictionary<string, List<InstanceInfo>>>(action);
        }

        /// <summary>
        /// 에이전트에 중지 요청을 전송함
        /// </summary>
        public Task<bool> StopAsync()
        {
            // Pending invoker work is cleared before the stop request, as CloseAsync does before
            // disconnecting.
            _lanleDorAgentActionInvoker.Clear();
            var action = new LanleDorAgentStop();
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// lanledor remote 동작을 실행함
        /// </summary>
        public Task<AgentConnection> RunAsync(AgentConnectParameter parameter)
        {
            // All checks and the assignment of _connectingTask happen under one lock, so two
            // concurrent callers cannot both pass the in-progress check. Each refusal returns an
            // already completed None task.
            lock (_connectLock)
            {
                if (_isClosing)
                {
                    return Task.FromResult(AgentConnection.None);
                }

                // An existing connection also yields None, not Connected, so callers cannot read
                // the result alone as the connection state.
                if (IsConnected)
                {
                    return Task.FromResult(AgentConnection.None);
                }

                if (_connectingTask?.IsCompleted == false)
                {
                    // 온라인, 오프라인이 동시에 전환될 때 연결 시도가 중첩되므로 하나의 연결 시도만 허용함
                    return Task.FromResult(AgentConnection.None);
                }

                // Example: a failure at 10:00:00.0 and a call at 10:00:02.0 give 2s elapsed, below
                // 3s, so the call is refused; a call at 10:00:03.0 proceeds. If the clock moved
                // backwards, elapsed is negative and the call is not refused.
                var elapsed = DateTime.UtcNow - _lastConnectFailedUtc;
                if (elapsed >= TimeSpan.Zero && elapsed < _connectFailureCooldown)
                {
                    // 연결 실패 직후의 반복 시도를 방지함
                    return Task.FromResult(AgentConnection.None);
                }

                // ConnectCoreAsync runs up to its first await while this lock is held. If the
                // invoker's task is already complete, its own lock is re-entered on the same
                // thread, which Monitor allows.
                _connectingTask = ConnectCoreAsync(parameter);
                return _connectingTask;
            }
        }

        /// <summary>
        /// purple box의 shortcut 연결용 boss key를 저장함
        /// </summary>
        /// <param name="key">저장할 boss key</param>
        /// <returns>저장 성공 여부</returns>
        public Task<bool> SaveShortcutBossKeyAsync(string key)
        {
            var action = new LanleDorAgentShortcutBossKeyRequest(key);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 에이전트에 알림을 요청함
        /// </summary>
        /// <param name="gameId">게임 id</param>
        /// <param name="userGuid">계정 guid</param>
        /// <param name="message">알림 메시지</param>
        /// <param name="tts">tts 사용 여부</param>
        public Task<bool> SendNotificationAsync(string gameId, string userGuid, string message, bool tts = false)
        {
            var action = new LanleDorAgentNotificationRequest(gameId, userGuid, message, tts);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// purple box에 구조화된 메시지를 전송함
        /// </summary>
        /// <param name="purpleBoxCode">전송 대상 purple box 코드</param>
        /// <param name="message">전송할 공통 메시지</param>
        /// <returns>전송 성공 여부</returns>
        public Task<bool> SendPurpleBoxMessageAsync(string purpleBoxCode, PurpleBoxCommonMessage message)
        {
            var action = new LanleDorAgentPurpleBoxMessageRequest(purpleBoxCode, message);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// purple sdk에 메시지를 전송함
        /// </summary>
        /// <param name="destId">수신인 아이디</param>
        /// <param name="message">전송할 메시지</param>
        /// <param name="instanceName">인스턴스 이름</param>
        /// <param name="appGroupCode">앱 그룹 코드</param>
        /// <returns>전송 성공 여부</returns>
        public Task<bool> SendPurpleSdkMessageAsync(string destId, string message, string instanceName, string appGroupCode)
        {
            var action = new LanleDorAgentPurpleSdkMessageRequest(destId, message, instanceName, appGroupCode);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 에이전트에 kick event를 요청함
        /// </summary>
        public Task<bool> SendKickEventAsync()
        {
            var action = new LanleDorAgentKickEventRequest();
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// 에이전트에 purple 언어 설정을 요청함
        /// </summary>
        /// <param name="language">수정할 언어</param>
        public Task<bool> SendPurpleLanguageAsync(string language)
        {
            var action = new LanleDorAgentSendPurpleLanguageRequest(language);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// purple box 동작을 실행함
        /// </summary>
        /// <param name="parameter">purple box 실행에 필요한 정보</param>
        public Task<ActionResult> RunPurpleBoxAsync(PurpleBoxParameter parameter)
        {
            var action = new LanleDorAgentRunPurpleBoxRequest(parameter);
            return _lanleDorAgentActionInvoker.InvokeAsync<ActionResult>(action);
        }

        /// <summary>
        /// 게임 업데이트를 시작함
        /// </summary>
        /// <param name="parameter">게임 업데이트를 시작하는데 필요한 설정</param>
        public async Task<ActionResult> StartUpdateAsync(UpdateStartRequestParameter parameter)
        {
            if (parameter is null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            // The last delegate removes this game's entry from _updateEventManager. It is handed
            // to UpdateEventHandler so the game id can be freed for a new start.
            var eventHandler = new UpdateEventHandler(
                parameter.GameId,
                parameter.ErrorHandler,
                parameter.StoppedDelegate,
                parameter.FinishedHandler,
                parameter.PausedDelegate,
                parameter.ProgressDelegate,
                parameter.FileCheckProgressDelegate,
                () =>
                {
                    _updateEventManager.RemoveHandler(parameter.GameId);
                });
            // A second start for a game whose update runs is refused here, so the running update's
            // handler stays and its end is still reported.
            if (!_updateEventManager.AddHandler(parameter.GameId, eventHandler))
            {
                return new ActionResult(ActionResultCode.DuplicatedRequest, $"An update of {parameter.GameId} runs.");
            }

            // The handler is added before the request is sent, so update events that arrive as
            // soon as the update starts find it.
            var action = new LanleDorAgentUpdateStartRequest(parameter);
            var result = await _lanleDorAgentActionInvoker.InvokeAsync<ActionResult>(action).ConfigureAwait(false);
            // On failure the entry is removed, so a later start for the same game is not refused
            // as a duplicate.
            if (result.Success == false)
            {
                // 업데이트 시작에 실패한 경우 이벤트 핸들러를 제거함
                _updateEventManager.RemoveHandler(parameter.GameId);
            }

            return result;
        }

        /// <summary>
        /// 게임 업데이트를 중지함
        /// </summary>
        /// <param name="parameter">게임 업데이트를 중지하는데 필요한 설정</param>
        public Task<ActionResult> StopUpdateAsync(UpdateRequestParameter parameter)
        {
            // Unlike StartUpdateAsync, this method does not touch the handler entry; removing it
            // is left to the handler's own callback.
            if (parameter is null)
            {
                throw new ArgumentNullException(nameof(parameter));
            }

            var action = new LanleDorAgentUpdateStopRequest(parameter);
            return _lanleDorAgentActionInvoker.InvokeAsync<ActionResult>(action);
        }

        /// <summary>
        /// 컨트롤러의 상태를 설정함
        /// </summary>
        /// <param name="isEnableInputMapping">컨트롤러 상태</param>
        public Task<bool> SetControllerStateAsync(bool isEnableInputMapping)
        {
            var action = new LanleDorAgentSetControllerStateRequest(isEnableInputMapping);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// InGameOverlay 사용 여부 설정
        /// </summary>
        /// <param name="useInGameOverlay">inGameOverlay 사용 설정</param>
        /// <param name="restore">복원 여부</param>
        public Task<bool> SetUseInGameOverlayAsync(bool useInGameOverlay, bool restore)
        {
            var action = new LanleDorAgentUseInGameOverlayRequest(useInGameOverlay, restore);
            return _lanleDorAgentActionInvoker.InvokeAsync(action);
        }

        /// <summary>
        /// perpleZone 연결 작업을 수행함
        /// </summary>
        private async Task<AgentConnection> ConnectCoreAsync(AgentConnectParameter parameter)
        {
            // The flag is cleared before the attempt, so IsConnected is false throughout it even
            // if an earlier connection had completed.
            _isConnectCompleted = false;
            var action = new LanleDorAgentConnect(parameter, _lanleDorAgentLogger);
            // Stored before the await so WaitConnectingCompletedAsync can abort this exact
            // attempt.
            _connectingAction = action;
            // A null result from the invoker maps to None, so it is treated as a failure below.
            var result =
                (await _lanleDorAgentActionInvoker.InvokeAsync<AgentConnectionResult>(action).ConfigureAwait(false))
                    ?.AgentConnection ?? AgentConnection.None;
            // The lock keeps the flag and timestamp updates consistent with the checks in
            // RunAsync.
            lock (_connectLock)
            {
                if (result == AgentConnection.Connected)
                {
                    _isConnectCompleted = true;
                    // Success clears any cooldown, so after a later disconnect RunAsync can
                    // reconnect at once.
                    _lastConnectFailedUtc = DateTime.MinValue;
                    _lanleDorAgentLogger.WriteFileLog(
                        $"[{nameof(ConnectCoreAsync)}] connect succeeded. AgentConnection: {result}, Port: {Port}, IsRunningAgent: {IsRunningAgent}");
                }
                else
                {
                    // A failure that ends during CloseAsync starts no cooldown, so a connect right
                    // after the close is not held back for three seconds.
                    if (!_isClosing)
                    {
                        _lastConnectFailedUtc = DateTime.UtcNow;
                        _lanleDorAgentLogger.WriteFileLog(
                            $"[{nameof(ConnectCoreAsync)}] connect failed. skip retry for {_connectFailureCooldown.TotalSeconds}s. AgentConnection: {result}");
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 진행 중인 연결 시도를 무효화함
        /// </summary>
        private async Task WaitConnectingCompletedAsync()
        {
            Task<AgentConnection> connectingTask;
            LanleDorAgentConnect connectingAction;
            // Both references are taken and Abort is called under the lock, so RunAsync cannot
            // swap in a new attempt between reading them.
            lock (_connectLock)
            {
                connectingTask = _connectingTask;
                connectingAction = _connectingAction;
                connectingAction?.Abort();
            }

            try
            {
                // The connect task is awaited first so ConnectCoreAsync can record its result. The
                // action's InvokeCoreTask is then awaited too, in case it is still running after
                // the connect task finished.
                if (connectingTask?.IsCompleted == false)
                {
                    await connectingTask.ConfigureAwait(false);
                }

                var invokeCoreTask = connectingAction?.InvokeCoreTask;
                if (invokeCoreTask?.IsCompleted == false)
                {
                    // REST 호출에서 무한정 기다리지 않도록 blocking 대기 대신 비동기로 대기함
                    await invokeCoreTask.ConfigureAwait(false);
                }
            }
            catch (Exception exception)
            {
                // Any exception from either task is logged and swallowed, so CloseAsync still goes
                // on to send the disconnect.
                _lanleDorAgentLogger.WriteException(exception, nameof(WaitConnectingCompletedAsync));
            }
        }

        /// <summary>
        /// remote websocket 종료를 처리함
        /// </summary>
        private void OnRemoteWebSocketClose()
        {
            // Clearing the flag makes IsConnected false at once, so RunAsync can start a new
            // connect, before the base class handles the close.
            _isConnectCompleted = false;
            OnWebSocketClose();
        }

        /// <summary>
        /// remote server 이벤트를 등록함
        /// </summary>
        private void RegisterRemoteEventHandlers()
        {
            // Each handler is a base-class method except the close handler, which first clears the
            // connection flag.
            _remote.OnWebSocketOpen += OnWebSocketOpen;
            _remote.OnWebSocketClose += OnRemoteWebSocketClose;
            _remote.OnErrorResponse += OnErrorResponse;
            _remote.OnAccountResponse += OnAccountResponse;
            _remote.OnCharacterInfoResponse += OnCharacterInfoResponse;
            _remote.OnCreateResponse += OnCreateResponse;
            _remote.OnDeleteResponse += OnDeleteResponse;
            _remote.OnWebSocketError += OnWebSocketError;
            _remote.OnCheckRunGameResponse += OnCheckRunGameResponse;
            _remote.OnCheckRunInstanceResponse += OnCheckRunInstanceResponse;
            _remote.OnGameStatusEventResponse += OnGameStatusEventResponse;
            _remote.OnBosskeyResponse += OnBosskeyResponse;
            _remote.OnShortcutBosskeyResponse += OnShortcutBosskeyResponse;
            _remote.OnNotificationResponse += OnNotificationResponse;
            _remote.OnRunGameResponse += OnRunGameResponse;
            _remote.OnFileCheckResponse += OnFileCheckResponse;
            _remote.OnStartUpdateResponse += OnStartUpdateResponse;
            _remote.OnStopUpdateResponse += OnStopUpdateResponse;
            _remote.OnCheckRunGameIdResponse += OnCheckRunGameIdResponse;
            _remote.OnCommonResponse += OnCommonResponse;
            _remote.OnRunPurpleBoxResponse += OnRunPurpleBoxResponse;
            _remote.OnSetPurpleLanguageResponse += OnSetPurpleLanguageResponse;
            _remote.OnCheckRunPurpleBoxResponse += OnCheckRunPurpleBoxResponse;
            _remote.OnOpenNoticeResponse += OnOpenNoticeResponse;
            _remote.OnCheckUpdatingResponse += OnCheckUpdatingResponse;
            _remote.OnCloseNoticeResponse += OnCloseNoticeResponse;
            _remote.OnKickEventResponse += OnKickEventResponse;
            _remote.OnSetPurpleControllerStateResponse += OnSetControllerStateResponse;
            _remote.OnUseGameOverlayResponse += OnUseGameOverlayResponse;
            // Update callbacks go to _updateEventManager, which holds the handlers added in
            // StartUpdateAsync by game id.
            _remote.SetUpdateHandlers(
                _updateEventManager.OnError,
                _updateEventManager.OnStop,
                _updateEventManager.OnFinished,
                _updateEventManager.OnPause,
                _updateEventManager.OnUpdateProgress,
                _updateEventManager.OnFileCheckProgress);
        }

        /// <summary>
        /// remote server 이벤트를 등록 해제함
        /// </summary>
        private void UnRegisterRemoteEventHandlers()
        {
            // Each line uses the same method group as in RegisterRemoteEventHandlers, so it
            // removes the delegate added there.
            _remote.OnWebSocketOpen -= OnWebSocketOpen;
            _remote.OnWebSocketClose -= OnRemoteWebSocketClose;
            _remote.OnErrorResponse -= OnErrorResponse;
            _remote.OnAccountResponse -= OnAccountResponse;
            _remote.OnCharacterInfoResponse -= OnCharacterInfoResponse;
            _remote.OnCreateResponse -= OnCreateResponse;
            _remote.OnDeleteResponse -= OnDeleteResponse;
            _remote.OnWebSocketError -= OnWebSocketError;
            _remote.OnCheckRunGameResponse -= OnCheckRunGameResponse;
            _remote.OnCheckRunInstanceResponse -= OnCheckRunInstanceResponse;
            _remote.OnGameStatusEventResponse -= OnGameStatusEventResponse;
            _remote.OnBosskeyResponse -= OnBosskeyResponse;
            _remote.OnShortcutBosskeyResponse -= OnShortcutBosskeyResponse;
            _remote.OnNotificationResponse -= OnNotificationResponse;
            _remote.OnRunGameResponse -= OnRunGameResponse;
            _remote.OnFileCheckResponse -= OnFileCheckResponse;
            _remote.OnStartUpdateResponse -= OnStartUpdateResponse;
            _remote.OnStopUpdateResponse -= OnStopUpdateResponse;
            _remote.OnCheckRunGameIdResponse -= OnCheckRunGameIdResponse;
            _remote.OnCommonResponse -= OnCommonResponse;
            _remote.OnRunPurpleBoxResponse -= OnRunPurpleBoxResponse;
            _remote.OnSetPurpleLanguageResponse -= OnSetPurpleLanguageResponse;
            _remote.OnCheckRunPurpleBoxResponse -= OnCheckRunPurpleBoxResponse;
            _remote.OnOpenNoticeResponse -= OnOpenNoticeResponse;
            _remote.OnCheckUpdatingResponse -= OnCheckUpdatingResponse;
            _remote.OnCloseNoticeResponse -= OnCloseNoticeResponse;
            _remote.OnSetPurpleControllerStateResponse -= OnSetControllerStateResponse;
            _remote.OnUseGameOverlayResponse -= OnUseGameOverlayResponse;
            // Passing nulls detaches the update callbacks from _updateEventManager.
            _remote.SetUpdateHandlers(null, null, null, null, null, null);
        }
    }
}

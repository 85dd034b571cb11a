// Stand-in for the PurpleAgentRemote library's client (Remote): finds the local game agent through the
// port file the agent writes into its root folder, starts it when it is not running, and exchanges
// JSON messages {"cmd": name, "data": {...}} with it over a WebSocket on 127.0.0.1.
using System;
using System.Diagnostics;
using System.IO;
using Newtonsoft.Json.Linq;
using PurpleAgentRemote.BaseResponse;
using PurpleAgentRemote.protocol.Bosskey.Response;
using PurpleAgentRemote.protocol.CharacterInfo.Response;
using PurpleAgentRemote.protocol.CheckRunGame.Response;
using PurpleAgentRemote.protocol.CheckRunGameId.Response;
using PurpleAgentRemote.protocol.CheckRunInstance.Response;
using PurpleAgentRemote.protocol.CheckRunPurpleBox.Response;
using PurpleAgentRemote.protocol.CheckUpdating.Response;
using PurpleAgentRemote.protocol.CloseNotice.Response;
using PurpleAgentRemote.protocol.Common.Response;
using PurpleAgentRemote.protocol.CreateInstance.Response;
using PurpleAgentRemote.protocol.DeleteInstance.Response;
using PurpleAgentRemote.protocol.FileCheck.Response;
using PurpleAgentRemote.protocol.GameStatusEvent.Response;
using PurpleAgentRemote.protocol.GetAccountInfo.Response;
using PurpleAgentRemote.protocol.KickEvent.Response;
using PurpleAgentRemote.protocol.Notification.Response;
using PurpleAgentRemote.protocol.OpenNotice.Response;
using PurpleAgentRemote.protocol.RunGame.Response;
using PurpleAgentRemote.protocol.RunPurpleBox.Response;
using PurpleAgentRemote.protocol.SetPurpleControllerState.Response;
using PurpleAgentRemote.protocol.SetPurpleLanguage.Response;
using PurpleAgentRemote.protocol.ShortcutBosskey.Response;
using PurpleAgentRemote.protocol.StartUpdate.Response;
using PurpleAgentRemote.protocol.StopUpdate.Response;
using PurpleAgentRemote.protocol.UseGameOverlay.Response;
using WebSocketSharp;

namespace PurpleAgentRemote
{
    public class Remote : IDisposable
    {
        /// <summary>Written by the running agent into its root folder: its port, then its process id.</summary>
        public const string PortFileName = "agent.port";

        public const string AgentFileName = "PurpleAgent.exe";

        public const string AgentPath = "/agent";

        private readonly string _rootPath;
        private WebSocket _webSocket;
        private Action<string, uint, string, string> _onUpdateError;
        private Action<string, string> _onUpdateStop;
        private Action<string, string> _onUpdateFinished;
        private Action<string, string> _onUpdatePause;
        private Action<string, string, string, ulong, ulong, string> _onUpdateProgress;
        private Action<string, string, string, ulong, ulong, string> _onFileCheckProgress;

        public Remote(string rootPath, string serviceRegion)
        {
            _rootPath = rootPath;
            ServiceRegion = serviceRegion;
        }

        public string ServiceRegion { get; set; }
        public string Account { get; set; }
        public string Version { get; set; }
        public string userStoreType { get; set; }
        public string SessionId { get; set; }
        public string Port { get; private set; }

        public event Action OnWebSocketOpen;
        public event Action OnWebSocketClose;
        public event Action OnWebSocketError;
        public event Action<ErrorArgs> OnErrorResponse;
        public event Action<GetAccountInfoEventArgs> OnAccountResponse;
        public event Action<CharacterInfoEventArgs> OnCharacterInfoResponse;
        public event Action<CreateInstanceEventArgs> OnCreateResponse;
        public event Action<DeleteInstanceEventArgs> OnDeleteResponse;
        public event Action<CheckRunGameEventArgs> OnCheckRunGameResponse;
        public event Action<CheckRunInstanceEventArgs> OnCheckRunInstanceResponse;
        public event Action<GameStatusEventArgs> OnGameStatusEventResponse;
        public event Action<BosskeyEventArgs> OnBosskeyResponse;
        public event Action<ShortcutBosskeyEventArgs> OnShortcutBosskeyResponse;
        public event Action<NotificationEventArgs> OnNotificationResponse;
        public event Action<RunGameEventArgs> OnRunGameResponse;
        public event Action<FileCheckEventArgs> OnFileCheckResponse;
        public event Action<StartUpdateEventArgs> OnStartUpdateResponse;
        public event Action<StopUpdateEventArgs> OnStopUpdateResponse;
        public event Action<CheckRunGameIdEventArgs> OnCheckRunGameIdResponse;
        public event Action<CommonEventArgs> OnCommonResponse;
        public event Action<RunPurpleBoxEventArgs> OnRunPurpleBoxResponse;
        public event Action<SetPurpleLanguageEventArgs> OnSetPurpleLanguageResponse;
        public event Action<CheckRunPurpleBoxEventArgs> OnCheckRunPurpleBoxResponse;
        public event Action<OpenNoticeEventArgs> OnOpenNoticeResponse;
        public event Action<CheckUpdatingEventArgs> OnCheckUpdatingResponse;
        public event Action<CloseNoticeEventArgs> OnCloseNoticeResponse;
        public event Action<KickEventArgs> OnKickEventResponse;
        public event Action<SetPurpleControllerStateArgs> OnSetPurpleControllerStateResponse;
        public event Action<UseGameOverlayEventArgs> OnUseGameOverlayResponse;

        public void SetUpdateHandlers(
            Action<string, uint, string, string> onError,
            Action<string, string> onStop,
            Action<string, string> onFinished,
            Action<string, string> onPause,
            Action<string, string, string, ulong, ulong, string> onProgress,
            Action<string, string, string, ulong, ulong, string> onFileCheckProgress)
        {
            _onUpdateError = onError;
            _onUpdateStop = onStop;
            _onUpdateFinished = onFinished;
            _onUpdatePause = onPause;
            _onUpdateProgress = onProgress;
            _onFileCheckProgress = onFileCheckProgress;
        }

        /// <summary>True while the process named in the agent's port file runs; reads Port from that file.</summary>
        public bool IsRunningAgent()
        {
            var file = Path.Combine(_rootPath, PortFileName);
            if (!File.Exists(file))
            {
                return false;
            }

            var lines = File.ReadAllLines(file);
            try
            {
                if (Process.GetProcessById(int.Parse(lines[1])).HasExited)
                {
                    return false;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }

            Port = lines[0];
            return true;
        }

        public void StartAgent(bool showDevTools, string appDataPath, bool hideWindow)
        {
            Process.Start(new ProcessStartInfo
            {
                FileName = Path.Combine(_rootPath, AgentFileName),
                Arguments = $"--root \"{_rootPath}\" --appdata \"{appDataPath}\"" + (showDevTools ? " --devtools" : string.Empty),
                WorkingDirectory = _rootPath,
                UseShellExecute = false,
                CreateNoWindow = hideWindow
            });
        }

        public bool IsAlive() => _webSocket?.ReadyState == WebSocketState.Open;

        /// <summary>Connects to the agent on Port, sending the session's properties; returns once open or failed.</summary>
        public void Connect()
        {
            Close();
            var query = $"account={Uri.EscapeDataString(Account ?? string.Empty)}&version={Uri.EscapeDataString(Version ?? string.Empty)}" +
                        $"&userStoreType={Uri.EscapeDataString(userStoreType ?? string.Empty)}&sessionId={Uri.EscapeDataString(SessionId ?? string.Empty)}" +
                        $"&serviceRegion={Uri.EscapeDataString(ServiceRegion ?? string.Empty)}";
            var webSocket = new WebSocket($"ws://127.0.0.1:{Port}{AgentPath}?{query}");
            webSocket.OnOpen += (s, e) => OnWebSocketOpen?.Invoke();
            webSocket.OnClose += (s, e) => OnWebSocketClose?.Invoke();
            webSocket.OnError += (s, e) => OnWebSocketError?.Invoke();
            webSocket.OnMessage += (s, e) => { if (e.IsText) Dispatch(JObject.Parse(e.Data)); };
            _webSocket = webSocket;
            webSocket.Connect();
        }

        public void Close()
        {
            var webSocket = _webSocket;
            if (webSocket != null && webSocket.ReadyState == WebSocketState.Open)
            {
                webSocket.Close();
            }
        }

        /// <summary>Asks the agent to exit.</summary>
        public void Stop() => Send("Stop", new JObject());

        /// <summary>Sends a protocol request; its command is the name of its namespace, e.g. CreateInstance.</summary>
        public void Request<T>(T request)
        {
            var ns = request.GetType().Namespace;
            Send(ns.Substring(ns.LastIndexOf('.') + 1), JObject.FromObject(request));
        }

        public void Dispose()
        {
            Close();
            _webSocket = null;
        }

        private void Send(string command, JObject data)
        {
            if (!IsAlive())
            {
                throw new InvalidOperationException("The agent is not connected.");
            }

            _webSocket.Send(new JObject { ["cmd"] = command, ["data"] = data }.ToString(Newtonsoft.Json.Formatting.None));
        }

        private void Dispatch(JObject message)
        {
            var data = message["data"] as JObject ?? new JObject();
            string S(string name) => (string)data[name];
            ulong U(string name) => (ulong?)data[name] ?? 0;
            switch ((string)message["cmd"])
            {
                case "Error": OnErrorResponse?.Invoke(new ErrorArgs { Command = S("Command"), GameId = S("GameId"), Reason = S("Reason") }); break;
                case "GetAccountInfo": OnAccountResponse?.Invoke(data.ToObject<GetAccountInfoEventArgs>()); break;
                case "CharacterInfo": OnCharacterInfoResponse?.Invoke(data.ToObject<CharacterInfoEventArgs>()); break;
                case "CreateInstance": OnCreateResponse?.Invoke(data.ToObject<CreateInstanceEventArgs>()); break;
                case "DeleteInstance": OnDeleteResponse?.Invoke(data.ToObject<DeleteInstanceEventArgs>()); break;
                case "CheckRunGame": OnCheckRunGameResponse?.Invoke(data.ToObject<CheckRunGameEventArgs>()); break;
                case "CheckRunInstance": OnCheckRunInstanceResponse?.Invoke(data.ToObject<CheckRunInstanceEventArgs>()); break;
                case "GameStatusEvent": OnGameStatusEventResponse?.Invoke(data.ToObject<GameStatusEventArgs>()); break;
                case "Bosskey": OnBosskeyResponse?.Invoke(data.ToObject<BosskeyEventArgs>()); break;
                case "ShortcutBosskey": OnShortcutBosskeyResponse?.Invoke(data.ToObject<ShortcutBosskeyEventArgs>()); break;
                case "Notification": OnNotificationResponse?.Invoke(data.ToObject<NotificationEventArgs>()); break;
                case "RunGame": OnRunGameResponse?.Invoke(data.ToObject<RunGameEventArgs>()); break;
                case "FileCheck": OnFileCheckResponse?.Invoke(data.ToObject<FileCheckEventArgs>()); break;
                case "StartUpdate": OnStartUpdateResponse?.Invoke(data.ToObject<StartUpdateEventArgs>()); break;
                case "StopUpdate": OnStopUpdateResponse?.Invoke(data.ToObject<StopUpdateEventArgs>()); break;
                case "CheckRunGameId": OnCheckRunGameIdResponse?.Invoke(data.ToObject<CheckRunGameIdEventArgs>()); break;
                case "Common": OnCommonResponse?.Invoke(data.ToObject<CommonEventArgs>()); break;
                case "RunPurpleBox": OnRunPurpleBoxResponse?.Invoke(data.ToObject<RunPurpleBoxEventArgs>()); break;
                case "SetPurpleLanguage": OnSetPurpleLanguageResponse?.Invoke(data.ToObject<SetPurpleLanguageEventArgs>()); break;
                case "CheckRunPurpleBox": OnCheckRunPurpleBoxResponse?.Invoke(data.ToObject<CheckRunPurpleBoxEventArgs>()); break;
                case "OpenNotice": OnOpenNoticeResponse?.Invoke(data.ToObject<OpenNoticeEventArgs>()); break;
                case "CheckUpdating": OnCheckUpdatingResponse?.Invoke(data.ToObject<CheckUpdatingEventArgs>()); break;
                case "CloseNotice": OnCloseNoticeResponse?.Invoke(data.ToObject<CloseNoticeEventArgs>()); break;
                case "KickEvent": OnKickEventResponse?.Invoke(data.ToObject<KickEventArgs>()); break;
                case "SetPurpleControllerState": OnSetPurpleControllerStateResponse?.Invoke(data.ToObject<SetPurpleControllerStateArgs>()); break;
                case "UseGameOverlay": OnUseGameOverlayResponse?.Invoke(data.ToObject<UseGameOverlayEventArgs>()); break;
                case "UpdateError": _onUpdateError?.Invoke(S("gameId"), (uint?)data["code"] ?? 0, S("message"), S("tag")); break;
                case "UpdateStop": _onUpdateStop?.Invoke(S("gameId"), S("tag")); break;
                case "UpdateFinished": _onUpdateFinished?.Invoke(S("gameId"), S("tag")); break;
                case "UpdatePause": _onUpdatePause?.Invoke(S("gameId"), S("tag")); break;
                case "UpdateProgress": _onUpdateProgress?.Invoke(S("serviceNetwork"), S("gameId"), S("targetDirectory"), U("check"), U("total"), S("tag")); break;
                case "FileCheckProgress": _onFileCheckProgress?.Invoke(S("serviceNetwork"), S("gameId"), S("targetDirectory"), U("check"), U("total"), S("tag")); break;
            }
        }
    }
}

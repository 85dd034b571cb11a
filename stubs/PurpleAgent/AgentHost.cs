// Stand-in for the local game agent program: a WebSocket server on 127.0.0.1 that writes its port file
// into its root folder, keeps game instances by game id, the instances it runs and the boxes it has
// opened, runs a module's update or file check with the TinyUpdater.NET stand-in's engine (the files
// listed at {UpdateServerAddress}/{GameId}/manifest, fetched into the module's Path; an update server
// it cannot read or a file it cannot fetch ends it in UpdateError) and answers each request of the
// PurpleAgentRemote client with {"cmd": name, "data": {...}}: checks from what runs, notifications to a running game,
// language and controller state to the running boxes, an error for an empty value or a command it
// does not know. A box it runs can send the launcher a common message (SendFromBox); closing the
// boxes ends them all.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PurpleAgentRemote;
using TinyUpdater.NET;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace PurpleAgent
{
    public sealed class AgentHost : IDisposable
    {
        private readonly string _rootPath;
        private readonly object _lock = new object();
        private readonly Dictionary<string, List<InstanceInfo>> _instances = new Dictionary<string, List<InstanceInfo>>();
        /// <summary>The updates running, by module folder: the request and the update engine doing it.</summary>
        private readonly Dictionary<string, (JObject Request, nint Engine)> _updates = new Dictionary<string, (JObject, nint)>();
        private readonly HashSet<(string GameId, string UserGuid)> _running = new HashSet<(string, string)>();
        private readonly HashSet<string> _boxes = new HashSet<string>();
        private WebSocketServer _server;

        public AgentHost(string rootPath)
        {
            _rootPath = rootPath;
        }

        public int Port { get; private set; }

        /// <summary>Every request received, as (command, data).</summary>
        public ConcurrentQueue<(string Command, JObject Data)> Received { get; } = new ConcurrentQueue<(string, JObject)>();

        public ManualResetEventSlim Stopped { get; } = new ManualResetEventSlim();

        /// <summary>What the agent's own window does: runs a game instance it keeps; false when it keeps none for that account.</summary>
        public bool RunGame(string gameId, string userGuid)
        {
            lock (_lock)
            {
                return _instances.TryGetValue(gameId, out var list) && list.Any(i => i.UserGuid == userGuid) && _running.Add((gameId, userGuid));
            }
        }

        /// <summary>What a box tool the agent runs does: sends the launcher a message (a common message under its code); false when that tool does not run.</summary>
        public bool SendFromBox(string purpleBoxCode, string message)
        {
            lock (_lock)
            {
                if (!_boxes.Contains(purpleBoxCode)) return false;
            }

            _server.WebSocketServices[Remote.AgentPath].Sessions.Broadcast(
                new JObject { ["cmd"] = "Common", ["data"] = new JObject { ["Code"] = purpleBoxCode, ["Message"] = message } }.ToString(Formatting.None));
            return true;
        }

        public void Start()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = new WebSocketServer(IPAddress.Loopback, Port);
            _server.AddWebSocketService(Remote.AgentPath, () => new Session(this));
            _server.Start();
            File.WriteAllLines(Path.Combine(_rootPath, Remote.PortFileName), new[] { Port.ToString(), Process.GetCurrentProcess().Id.ToString() });
        }

        public void Dispose()
        {
            List<nint> engines;
            lock (_lock)
            {
                engines = _updates.Values.Select(u => u.Engine).ToList();
                _updates.Clear();
            }

            engines.ForEach(engine => USNativeMethods.Close(engine, null));

            _server?.Stop();
            File.Delete(Path.Combine(_rootPath, Remote.PortFileName));
            Stopped.Set();
        }

        private void Handle(Session session, string command, JObject data)
        {
            Received.Enqueue((command, data));
            string S(string name) => (string)data[name];
            lock (_lock)
            {
                switch (command)
                {
                    case "GetAccountInfo":
                        session.Reply(command, new { instanceInfos_ = _instances });
                        return;
                    case "SyncAccounts":
                        _instances.Clear();
                        foreach (var pair in JsonConvert.DeserializeObject<Dictionary<string, List<string>>>(S("Users")))
                            _instances[pair.Key] = pair.Value.Select(u => new InstanceInfo { GameId = pair.Key, UserGuid = u }).ToList();
                        session.Reply("GetAccountInfo", new { instanceInfos_ = _instances });
                        return;
                    case "CreateInstance":
                        if (!_instances.TryGetValue(S("GameId"), out var list)) _instances[S("GameId")] = list = new List<InstanceInfo>();
                        var created = list.FirstOrDefault(i => i.UserGuid == S("UserGuid"));
                        if (created == null) list.Add(created = new InstanceInfo { GameId = S("GameId"), UserGuid = S("UserGuid") });
                        session.Reply(command, new { instanceInfo_ = created });
                        return;
                    case "DeleteInstance":
                        var deleted = _instances.TryGetValue(S("GameId"), out list) ? list.FirstOrDefault(i => i.UserGuid == S("UserGuid")) : null;
                        list?.Remove(deleted);
                        session.Reply(command, new { instanceInfo_ = deleted });
                        return;
                    case "StartUpdate":
                    case "FileCheck":
                        var running = _updates.ContainsKey(S("Path"));
                        session.Reply(command, new { instanceInfo_ = new InstanceInfo { GameId = S("GameId"), Return = running ? "1" : "0" } });
                        if (!running)
                        {
                            _updates[S("Path")] = (data, USNativeMethods.Create());
                            RunUpdate(session, command == "FileCheck", data, _updates[S("Path")].Engine);
                        }
                        return;
                    case "StopUpdate":
                        if (!_updates.TryGetValue(S("Path"), out var update))
                        {
                            session.Reply("Error", new { Command = command, Reason = $"No update runs in {S("Path")}" });
                            return;
                        }

                        _updates.Remove(S("Path"));
                        session.Reply(command, new { instanceInfo_ = new InstanceInfo { GameId = (string)update.Request["GameId"], Return = "0" } });
                        Task.Run(() => USNativeMethods.Close(update.Engine, () => session.Reply("UpdateStop", new { gameId = update.Request["GameId"], tag = update.Request["Tag"] })));
                        return;
                    case "CheckUpdating":
                        session.Reply(command, new { instanceInfo_ = new InstanceInfo { Return = _updates.ContainsKey(S("Path")).ToString() } });
                        return;
                    case "CheckRunGame":
                    case "CheckRunGameId":
                    case "CheckRunInstance":
                        var result = _running.Any(r => (S("GameId") == null || r.GameId == S("GameId")) && (S("UserGuid") == null || r.UserGuid == S("UserGuid")));
                        session.Reply(command, new { result_ = result });
                        return;
                    case "Close":
                        _running.RemoveWhere(r => r.GameId == S("GameId") && (string.IsNullOrEmpty(S("UserId")) || r.UserGuid == S("UserId")));
                        return;
                    case "KickEvent":
                        _running.Clear();
                        return;
                    case "Notification":
                        if (_running.Any(r => r.GameId == S("GameId") && (string.IsNullOrEmpty(S("UserGuid")) || r.UserGuid == S("UserGuid")))) session.Reply(command, new { });
                        else session.Reply("Error", new { Command = command, GameId = S("GameId"), Reason = $"{S("GameId")} does not run" });
                        return;
                    case "RunPurpleBox":
                        if (string.IsNullOrEmpty(S("PurpleBoxCode")))
                        {
                            session.Reply("Error", new { Command = command, Reason = "No value" });
                            return;
                        }

                        _boxes.Add(S("PurpleBoxCode"));
                        session.Reply(command, new { code_ = 0 });
                        session.Reply("OpenNotice", new { instanceInfo_ = new InstanceInfo { GameId = "PurpleBox", PurpleBoxCode = S("PurpleBoxCode") } });
                        return;
                    case "CloseAllPurpleBox":
                        _boxes.Clear();
                        return;
                    case "CheckRunPurpleBox":
                        session.Reply(command, new { result_ = _boxes.Contains(S("PurpleBoxCode")) });
                        return;
                    case "SetPurpleLanguage":
                    case "SetPurpleControllerState":
                    case "ShortcutBosskey":
                        var refusal = data.Properties().Any(p => string.IsNullOrEmpty((string)p.Value)) ? "No value"
                            : _boxes.Count == 0 && command != "ShortcutBosskey" ? "No PurpleBox runs" : null;
                        if (refusal != null) session.Reply("Error", new { Command = command, Reason = refusal });
                        else session.Reply(command, new { });
                        return;
                    case "Common":
                    case "UseGameOverlay":
                        return;
                    case "Stop":
                        Task.Run(() => Dispose());
                        return;
                    default:
                        session.Reply("Error", new { Command = command, Reason = $"Unknown command {command}" });
                        return;
                }
            }
        }

        /// <summary>
        /// Runs the module's update (its files checked, those that differ fetched) or file check on
        /// the engine, reporting the files checked and the bytes fetched; its end or its error ends
        /// the update, unless it was stopped first.
        /// </summary>
        private void RunUpdate(Session session, bool fileCheck, JObject request, nint engine)
        {
            string gameId = (string)request["GameId"], path = (string)request["Path"], address = (string)request["UpdateServerAddress"], tag = (string)request["Tag"];
            void Progress(string command, ulong check, ulong total) => session.Reply(command, new
            {
                serviceNetwork = request["ServiceRegionId"].ToString(), gameId, targetDirectory = path, check, total, tag
            });
            void End(string command, object data)
            {
                lock (_lock)
                {
                    if (!_updates.TryGetValue(path, out var update) || update.Engine != engine) return;
                    _updates.Remove(path);
                }

                session.Reply(command, data);
            }

            USNativeHandler.ErrorHandler error = (code, message) => End("UpdateError", new { gameId, code, message, tag });
            USNativeHandler.FinishedWithIPHandler finished = ip => End("UpdateFinished", new { gameId, tag });
            USNativeHandler.FileCheckProgressHandler checkProgress = (check, total) => Progress("FileCheckProgress", check, total);
            USNativeHandler.ProgressHandler progress = (updated, total, count) => Progress("UpdateProgress", updated, total);
            var started = fileCheck
                ? USNativeMethods.CheckFiles(engine, address, gameId, 0, path, 1, 1, null, 0, null, null, null, null, null, null, null, null, null,
                    error, null, null, progress, null, checkProgress, null, null, finished)
                : USNativeMethods.Start(engine, address, gameId, 0, path, 1, 1, false, null, 0, null, null, null, null, null, null, null, null, null,
                    error, null, null, progress, null, checkProgress, null, null, null, null, finished);
            if (!started)
                Task.Run(() => error(USNativeMethods.UpdateServerError, $"No update server, game or folder: {address} {gameId} {path}"));
        }

        private sealed class Session : WebSocketBehavior
        {
            private readonly AgentHost _host;

            public Session(AgentHost host)
            {
                _host = host;
            }

            public void Reply(string command, object data)
            {
                if (State == WebSocketState.Open)
                {
                    Send(new JObject { ["cmd"] = command, ["data"] = JObject.FromObject(data) }.ToString(Formatting.None));
                }
            }

            protected override void OnMessage(MessageEventArgs e)
            {
                var message = JObject.Parse(e.Data);
                _host.Handle(this, (string)message["cmd"], message["data"] as JObject ?? new JObject());
            }
        }
    }

    public static class Program
    {
        /// <summary>Runs until a client sends Stop. Arguments: --root folder (default: the working directory).</summary>
        public static void Main(string[] args)
        {
            var root = Array.IndexOf(args, "--root") is var i && i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.CurrentDirectory;
            using (var host = new AgentHost(root))
            {
                host.Start();
                host.Stopped.Wait();
            }
        }
    }
}

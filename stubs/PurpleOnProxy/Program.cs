// Stand-in for the remote-play proxy program: started with /Port:"N" and the other launch switches, it
// serves the launcher on ws://127.0.0.1:N/purple-on and remote devices on /device, relays every
// {"id":..,"data":..} message between the two sides, and exits on ExitProxy (201), when the launcher
// leaves, or when no launcher has come within 30 seconds. Once listening it writes its process id to
// PurpleOnProxy.pid in its working directory.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace PurpleOnProxy
{
    public static class Program
    {
        private const int ExitProxy = 201;
        private static readonly ManualResetEventSlim Exit = new ManualResetEventSlim();
        private static WebSocketServer _server;
        private static volatile bool _launcherCame;

        public static void Main(string[] args)
        {
            var port = int.Parse(args.First(a => a.StartsWith("/Port:")).Substring(6).Trim('"'));
            _server = new WebSocketServer(IPAddress.Loopback, port);
            _server.AddWebSocketService<Launcher>("/purple-on");
            _server.AddWebSocketService<Device>("/device");
            _server.Start();
            File.WriteAllText("PurpleOnProxy.pid", System.Diagnostics.Process.GetCurrentProcess().Id.ToString());
            if (!Exit.Wait(TimeSpan.FromSeconds(30)) && !_launcherCame)
            {
                Exit.Set();
            }

            Exit.Wait();
            Environment.Exit(0);
        }

        private static void Relay(string path, string message) => _server.WebSocketServices[path].Sessions.Broadcast(message);

        private sealed class Launcher : WebSocketBehavior
        {
            protected override void OnOpen() => _launcherCame = true;

            protected override void OnMessage(MessageEventArgs e)
            {
                if ((int?)JObject.Parse(e.Data)["id"] == ExitProxy)
                {
                    // The launcher closes right after asking; give its close handshake a second.
                    System.Threading.Tasks.Task.Delay(1000).ContinueWith(t => Exit.Set());
                    return;
                }

                Relay("/device", e.Data);
            }

            protected override void OnClose(CloseEventArgs e) => Exit.Set();
        }

        private sealed class Device : WebSocketBehavior
        {
            protected override void OnMessage(MessageEventArgs e) => Relay("/purple-on", e.Data);
        }
    }
}

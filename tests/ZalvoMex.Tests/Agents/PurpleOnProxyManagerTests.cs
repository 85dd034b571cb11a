using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Formula.Agents.PririTro;
using Formula.Agents.PririTro.Models;
using Newtonsoft.Json.Linq;
using WebSocketSharp;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Agents
{
    /// <summary>The program's proxy manager launching the proxy stand-in, which relays to a test "device" on /device.</summary>
    public sealed class PurpleOnProxyManagerTests : IDisposable
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "purple-on-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly ProgramStart _program = new ProgramStart().Start();
        private readonly IPurpleOnProxyManager _manager;
        private readonly ConcurrentQueue<PurpleOnProxyEventArgs> _received = new ConcurrentQueue<PurpleOnProxyEventArgs>();

        public PurpleOnProxyManagerTests()
        {
            _manager = _program.Get<IPurpleOnProxyManager>();
            _manager.PurpleOnMessageReceived += (s, e) => _received.Enqueue(e);
        }

        public void Dispose()
        {
            _manager.Close();
            if (File.Exists(Path.Combine(_dir, "PurpleOnProxy.pid")))
            {
                try { ProxyProcess().Kill(); } catch (Exception) { }
            }

            _program.Dispose();
        }

        private static Task<bool> WaitAsync(Func<bool> condition) => Task.Run(() => SpinWait.SpinUntil(condition, Wait));

        private Process ProxyProcess() => Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(_dir, "PurpleOnProxy.pid"))));

        /// <summary>
        /// Starts the stand-in and connects. Windows starts the exe itself; under Mono a script runs it, and
        /// the folder goes on PATH, where Mono's shell execute looks for a bare file name.
        /// </summary>
        private async Task<int> StartAndConnectAsync()
        {
            var path = typeof(PurpleOnProxy.Program).Assembly.Location;
            if (Type.GetType("Mono.Runtime") != null)
            {
                path = Path.Combine(_dir, "purple-on");
                File.WriteAllText(path, $"#!/bin/sh\nexec mono \"{typeof(PurpleOnProxy.Program).Assembly.Location}\" \"$@\"\n");
                Process.Start("chmod", $"+x \"{path}\"").WaitForExit();
                Environment.SetEnvironmentVariable("PATH", _dir + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            }

            var port = _manager.GetPort();
            _manager.Start(new PurpleOnProxyStartInfo(port, "127.0.0.1", 0, "acct-1", 0, path, "en", "US", 0, 0, 0, "Lamp"), true);
            Assert.True(await WaitAsync(() => File.Exists(Path.Combine(_dir, "PurpleOnProxy.pid"))));
            _manager.Connect();
            Assert.True(await WaitAsync(() => _manager.IsConnected));
            return port;
        }

        [Fact]
        public async Task Relays_device_requests_as_events_and_sends_results_back()
        {
            var port = await StartAndConnectAsync();
            var toDevice = new ConcurrentQueue<string>();
            var device = new WebSocket($"ws://127.0.0.1:{port}/device");
            device.OnMessage += (s, e) => toDevice.Enqueue(e.Data);
            device.Connect();

            device.Send("{\"id\":1,\"data\":{}}");
            device.Send("{\"id\":502,\"data\":{\"msg\":[{\"game_id\":\"g1\",\"msg\":\"hi\"}]}}");
            Assert.True(await WaitAsync(() => !_received.IsEmpty));
            var request = Assert.IsType<NotifyMessageRequest>(_received.Single().Request);
            Assert.Equal("hi", request.Messages.Single().Message);

            _manager.SendMessage(MessageIdsToProxy.GameControl, new GameControlResult(GameControlType.Start, "g1", "acct-1", PurpleOnResponseCode.Playing));
            Assert.True(await WaitAsync(() => !toDevice.IsEmpty));
            var sent = JObject.Parse(toDevice.Single());
            Assert.Equal(601, (int)sent["id"]);
            Assert.Equal("g1", (string)sent["data"]["game_id"]);
            Assert.Equal(102, (int)sent["data"]["result_code"]);

            var proxy = ProxyProcess();
            _manager.Close();
            Assert.True(proxy.WaitForExit(20000));
        }

        [Fact]
        public async Task Heartbeat_reports_a_proxy_that_stops_answering()
        {
            await StartAndConnectAsync();
            var (stopped, whileConnected) = (false, false);
            using (var checker = new HeartbeatChecker(_manager, 1))
            {
                // Each stop it reports finds the proxy gone, not one still answering.
                checker.HeartbeatStopped += (s, e) => (stopped, whileConnected) = (true, whileConnected || _manager.IsConnected);
                checker.Start();
                ProxyProcess().Kill();

                Assert.True(await WaitAsync(() => stopped));
                Assert.False(whileConnected);
                Assert.False(_manager.IsConnected);
            }
        }

        [Fact]
        public void Executor_starts_nothing_when_unsupported_or_missing()
        {
            var info = new PurpleOnProxyStartInfo(1, "h", 0, "a", 0, Path.Combine(_dir, "missing"), "en", "US", 0, 0, 0, "Lamp");
            Assert.False(_program.Get<IPurpleOnProxyExecutor>().Execute(info, false));
            Assert.False(_program.Get<IPurpleOnProxyExecutor>().Execute(info, true));
        }
    }
}

using System;
using System.Threading;
using WebSocketSharp;
using WebSocketSharp.Server;
using Xunit;
using YetiAgentRemote.NetStandard;

namespace ZalvoMex.Tests.AgentRemote
{
    public class YetiAgentRemoteTests
    {
        private class EchoBehavior : WebSocketBehavior
        {
            protected override void OnMessage(MessageEventArgs e) => Send("echo:" + e.Data);
        }

        [Fact]
        public void Finds_a_free_port_connects_and_exchanges_a_message()
        {
            var remote = new global::YetiAgentRemote.NetStandard.YetiAgentRemote(41000, 42000);
            var port = remote.GetAvailablePort();
            Assert.InRange(port, 41100, 42000 + ushort.MaxValue);
            Assert.Equal($"ws://localhost:{port}/purple-on", remote.EndPoint);

            var server = new WebSocketServer($"ws://127.0.0.1:{port}");
            server.AddWebSocketService<EchoBehavior>("/purple-on");
            server.Start();
            try
            {
                var connected = new ManualResetEventSlim();
                var received = new ManualResetEventSlim();
                string reply = null;
                remote.Connected += (s, e) => connected.Set();
                remote.MessageReceived += (s, e) => { reply = e.Message; received.Set(); };

                remote.TurnOn();
                Assert.True(connected.Wait(TimeSpan.FromSeconds(20)));
                remote.RequestMessage(3, new { AppId = "a" });
                Assert.True(received.Wait(TimeSpan.FromSeconds(20)));
                Assert.Equal("echo:{\"id\":3,\"data\":{\"appId\":\"a\"}}", reply);
                remote.TurnOff();
            }
            finally
            {
                server.Stop();
            }
        }
    }
}

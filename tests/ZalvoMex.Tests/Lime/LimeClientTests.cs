using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using DotNetty.Codecs.Http.WebSockets;
using DotNetty.Codecs.Stomp;
using DotNetty.Handlers.Timeout;
using DotNetty.Transport.Channels.Embedded;
using Formula.Core.Extensions;
using Formula.Services.Lime;
using Formula.Services.Lime.Data;
using Formula.Services.Lime.Handlers;
using Xunit;
using YetiAgentRemote.NetStandard;

namespace ZalvoMex.Tests.Lime
{
    /// <summary>
    /// A STOMP-over-WebSocket broker stand-in on 127.0.0.1 for one client: it answers the upgrade,
    /// then reads masked client frames and writes plain text frames.
    /// </summary>
    internal sealed class LocalStompBroker : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private Stream _stream;

        public LocalStompBroker()
        {
            _listener.Start();
            Uri = new Uri($"ws://127.0.0.1:{((IPEndPoint)_listener.LocalEndpoint).Port}/stomp");
        }

        public Uri Uri { get; }

        public async Task AcceptAsync()
        {
            var client = await _listener.AcceptTcpClientAsync();
            _stream = client.GetStream();
            _stream.ReadTimeout = 15000;
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                head.Append((char)_stream.ReadByte());
            }

            var key = head.ToString().Split(new[] { "Sec-WebSocket-Key: " }, StringSplitOptions.None)[1].Split('\r')[0];
            string accept;
            using (var sha1 = SHA1.Create())
            {
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            }

            var answer = Encoding.ASCII.GetBytes($"HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: {accept}\r\n\r\n");
            _stream.Write(answer, 0, answer.Length);
        }

        public string ReadText()
        {
            var b0 = _stream.ReadByte();
            var b1 = _stream.ReadByte();
            var length = b1 & 0x7F;
            if (length == 126)
            {
                length = (_stream.ReadByte() << 8) | _stream.ReadByte();
            }

            var mask = Read(4);
            var payload = Read(length);
            for (var i = 0; i < length; i++)
            {
                payload[i] ^= mask[i % 4];
            }

            return Encoding.UTF8.GetString(payload);
        }

        public void WriteText(string text)
        {
            var payload = Encoding.UTF8.GetBytes(text);
            var head = payload.Length < 126
                ? new byte[] { 0x81, (byte)payload.Length }
                : new byte[] { 0x81, 126, (byte)(payload.Length >> 8), (byte)payload.Length };
            _stream.Write(head, 0, head.Length);
            _stream.Write(payload, 0, payload.Length);
        }

        private byte[] Read(int count)
        {
            var buffer = new byte[count];
            for (var read = 0; read < count;)
            {
                read += _stream.Read(buffer, read, count - read);
            }

            return buffer;
        }

        public void Dispose()
        {
            _stream?.Dispose();
            _listener.Stop();
        }
    }

    public class LimeClientTests
    {
        private const string ChatPush = "{\"tid\":\"t-1\",\"type\":\"message\",\"method\":\"/chat/sendMessage\",\"jsonData\":{\"guid\":\"m-1\",\"content\":\"hello\",\"receiverInfo\":{\"selected\":SELECTED}}}";

        private static LimeStompConfig Config(Uri host) => new LimeStompConfig(host, "user", "secret", "Bearer x", "/topic/user", "client-1");

        private static IStompFrame Message(string body) =>
            new DefaultStompFrame(StompCommand.Message, DotNetty.Buffers.Unpooled.CopiedBuffer(body, Encoding.UTF8));

        [Fact]
        public async Task Client_connects_subscribes_and_raises_a_pushed_message()
        {
            using (var broker = new LocalStompBroker())
            using (var client = new LimeClient())
            {
                var received = new TaskCompletionSource<MessageEventArgs>();
                var disconnected = new TaskCompletionSource<LimeStompConfig>();
                client.MessageReceived += (s, e) => received.TrySetResult(e);
                client.Disconnected += (s, e) => disconnected.TrySetResult(e.Config);

                var accept = broker.AcceptAsync();
                var connect = client.ConnectAsync(Config(broker.Uri));
                await accept;
                var connectFrame = broker.ReadText();
                broker.WriteText("CONNECTED\nversion:1.2\nheart-beat:10000,10000\n\n\0");
                await connect;
                var subscribeFrame = broker.ReadText();
                broker.WriteText("\n");
                broker.WriteText("MESSAGE\ndestination:/topic/user\n\n" + ChatPush.Replace("SELECTED", "true") + "\0");
                var message = (await received.Task.WithTimeout(TimeSpan.FromSeconds(20))).PushMessage;
                await client.DisconnectAsync();

                Assert.StartsWith("CONNECT\n", connectFrame);
                Assert.Contains("login:user\n", connectFrame);
                Assert.Contains("passcode:secret\n", connectFrame);
                Assert.Contains("heart-beat:10000,10000\n", connectFrame);
                Assert.Contains("Authorization:Bearer x\n", connectFrame);
                Assert.StartsWith("SUBSCRIBE\n", subscribeFrame);
                Assert.Contains("destination:/topic/user\n", subscribeFrame);
                Assert.Equal("t-1", message.TransactionId);
                Assert.Equal(LimePushMethod.ChatMessage, message.Method);
                Assert.Equal("hello", ((LimeMessageDetail)message.Details).Content);
                Assert.Same(client.Config, await disconnected.Task.WithTimeout(TimeSpan.FromSeconds(20)));
                Assert.False(client.IsConnected);
            }
        }

        [Fact]
        public async Task An_error_frame_fails_the_connect_with_its_body()
        {
            using (var broker = new LocalStompBroker())
            using (var client = new LimeClient())
            {
                var accept = broker.AcceptAsync();
                var connect = client.ConnectAsync(Config(broker.Uri));
                await accept;
                broker.ReadText();
                broker.WriteText("ERROR\nmessage:denied\n\n{\"code\":401}\0");

                var ex = await Assert.ThrowsAsync<LimeStompException>(() => connect);

                Assert.Equal("{\"code\":401}", ex.JsonResult);
            }
        }

        [Fact]
        public void Only_pushes_for_the_selected_receiver_are_raised_and_bad_ones_are_reported()
        {
            var handler = new StompClientHandler(Config(new Uri("ws://127.0.0.1/")));
            var messages = new List<MessageEventArgs>();
            var errors = new List<ExceptionEventArgs>();
            handler.MessageReceived += (s, e) => messages.Add(e);
            handler.ErrorRecieved += (s, e) => errors.Add(e);
            var channel = new EmbeddedChannel(handler);

            channel.WriteInbound(Message(ChatPush.Replace("SELECTED", "false")));
            channel.WriteInbound(Message(ChatPush.Replace("SELECTED", "true").Replace("/chat/sendMessage", "/chat/unknown")));
            channel.WriteInbound(Message("{\"tid\":\"t-2\",\"type\":\"bogus\"}"));

            Assert.Empty(messages);
            Assert.Single(errors);
        }

        [Fact]
        public void Writer_idleness_sends_a_heart_beat_and_other_idleness_does_not()
        {
            var channel = new EmbeddedChannel(new HeartBeatClientHandler());

            channel.Pipeline.FireUserEventTriggered(IdleStateEvent.ReaderIdleStateEvent);
            Assert.Null(channel.ReadOutbound<object>());

            channel.Pipeline.FireUserEventTriggered(IdleStateEvent.WriterIdleStateEvent);
            Assert.Equal("\n", channel.ReadOutbound<TextWebSocketFrame>().Text());
        }
    }
}

// Stand-in for DotNetty.Codecs.Http.WebSockets (not served by NuGet here): the RFC 6455 client
// handshake (version 13) and its frames. Each frame is read whole; fragments are not joined.
// Only the members Formula.Services.Lime uses.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;

namespace DotNetty.Codecs.Http.WebSockets
{
    public enum WebSocketVersion
    {
        V13
    }

    public class WebSocketHandshakeException : Exception
    {
        public WebSocketHandshakeException(string message) : base(message)
        {
        }
    }

    public abstract class WebSocketFrame : DefaultByteBufferHolder
    {
        protected WebSocketFrame(IByteBuffer content) : base(content)
        {
        }

        internal abstract int Opcode { get; }
    }

    public class TextWebSocketFrame : WebSocketFrame
    {
        public TextWebSocketFrame(IByteBuffer content) : base(content)
        {
        }

        public TextWebSocketFrame(string text) : base(Unpooled.CopiedBuffer(text ?? string.Empty, Encoding.UTF8))
        {
        }

        internal override int Opcode => 1;

        public string Text() => Content.ToString(Encoding.UTF8);
    }

    public class BinaryWebSocketFrame : WebSocketFrame
    {
        public BinaryWebSocketFrame(IByteBuffer content) : base(content)
        {
        }

        internal override int Opcode => 2;
    }

    public class CloseWebSocketFrame : WebSocketFrame
    {
        public CloseWebSocketFrame(IByteBuffer content) : base(content)
        {
        }

        internal override int Opcode => 8;
    }

    public class PingWebSocketFrame : WebSocketFrame
    {
        public PingWebSocketFrame(IByteBuffer content) : base(content)
        {
        }

        internal override int Opcode => 9;
    }

    public class PongWebSocketFrame : WebSocketFrame
    {
        public PongWebSocketFrame(IByteBuffer content) : base(content)
        {
        }

        internal override int Opcode => 10;
    }

    public static class WebSocketClientHandshakerFactory
    {
        public static WebSocketClientHandshaker NewHandshaker(Uri webSocketUrl, WebSocketVersion version, string subprotocol, bool allowExtensions, HttpHeaders customHeaders)
        {
            return new WebSocketClientHandshaker(webSocketUrl, subprotocol, customHeaders);
        }
    }

    /// <summary>
    /// Sends the upgrade request and checks the server's answer. Once it is accepted, the HTTP codec
    /// in the pipeline is replaced by the frame decoder and encoder.
    /// </summary>
    public class WebSocketClientHandshaker
    {
        private const string MagicGuid = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private readonly Uri _uri;
        private readonly string _subprotocol;
        private readonly HttpHeaders _customHeaders;
        private string _expectedAccept;

        internal WebSocketClientHandshaker(Uri uri, string subprotocol, HttpHeaders customHeaders)
        {
            _uri = uri ?? throw new ArgumentNullException(nameof(uri));
            _subprotocol = subprotocol;
            _customHeaders = customHeaders;
        }

        public bool IsHandshakeComplete { get; private set; }

        public Task HandshakeAsync(IChannel channel)
        {
            var nonce = new byte[16];
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(nonce);
            }

            var key = Convert.ToBase64String(nonce);
            using (var sha1 = SHA1.Create())
            {
                _expectedAccept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key + MagicGuid)));
            }

            var request = new StringBuilder()
                .Append($"GET {_uri.PathAndQuery} HTTP/1.1\r\n")
                .Append($"Host: {_uri.Authority}\r\n")
                .Append("Upgrade: websocket\r\nConnection: Upgrade\r\n")
                .Append($"Sec-WebSocket-Key: {key}\r\nSec-WebSocket-Version: 13\r\n");
            if (!string.IsNullOrEmpty(_subprotocol))
            {
                request.Append($"Sec-WebSocket-Protocol: {_subprotocol}\r\n");
            }

            if (_customHeaders != null)
            {
                foreach (var header in _customHeaders.Entries)
                {
                    request.Append($"{header.Key}: {header.Value}\r\n");
                }
            }

            request.Append("\r\n");
            return channel.WriteAndFlushAsync(Unpooled.CopiedBuffer(request.ToString(), Encoding.ASCII));
        }

        public void FinishHandshake(IChannel channel, IFullHttpResponse response)
        {
            if (response.Status.Code != 101)
            {
                throw new WebSocketHandshakeException($"Invalid handshake response getStatus: {response.Status}");
            }

            if (!string.Equals(response.Headers.Get("Upgrade"), "websocket", StringComparison.OrdinalIgnoreCase))
            {
                throw new WebSocketHandshakeException($"Invalid handshake response upgrade: {response.Headers.Get("Upgrade")}");
            }

            if (response.Headers.Get("Sec-WebSocket-Accept") != _expectedAccept)
            {
                throw new WebSocketHandshakeException($"Invalid challenge. Actual: {response.Headers.Get("Sec-WebSocket-Accept")}. Expected: {_expectedAccept}");
            }

            var pipeline = channel.Pipeline;
            var codec = pipeline.Context<HttpClientCodec>() ?? throw new InvalidOperationException("ChannelPipeline does not contain a HttpClientCodec");
            pipeline.AddAfter(codec.Name, "ws-encoder", new WebSocket13FrameEncoder());
            pipeline.AddAfter(codec.Name, "ws-decoder", new WebSocket13FrameDecoder());
            IsHandshakeComplete = true;
            // Bytes that came after the response are handed to the frame decoder on removal.
            pipeline.Remove(codec.Handler);
        }
    }

    /// <summary>
    /// Reads server frames, which are not masked.
    /// </summary>
    public class WebSocket13FrameDecoder : ByteToMessageDecoder
    {
        protected override void Decode(IChannelHandlerContext context, IByteBuffer input, List<object> output)
        {
            if (input.ReadableBytes < 2)
            {
                return;
            }

            var start = input.ReaderIndex;
            var opcode = input.GetByte(start) & 0x0F;
            var second = input.GetByte(start + 1);
            var masked = (second & 0x80) != 0;
            long length = second & 0x7F;
            var headerLength = 2;
            if (length == 126)
            {
                if (input.ReadableBytes < 4) return;
                length = input.GetUnsignedShort(start + 2);
                headerLength = 4;
            }
            else if (length == 127)
            {
                if (input.ReadableBytes < 10) return;
                length = input.GetLong(start + 2);
                headerLength = 10;
            }

            var maskLength = masked ? 4 : 0;
            if (input.ReadableBytes < headerLength + maskLength + length)
            {
                return;
            }

            input.SkipBytes(headerLength);
            var mask = new byte[maskLength];
            input.ReadBytes(mask);
            var payload = input.ReadBytes((int)length);
            for (var i = 0; masked && i < length; i++)
            {
                payload.SetByte(i, payload.GetByte(i) ^ mask[i % 4]);
            }

            switch (opcode)
            {
                case 1: output.Add(new TextWebSocketFrame(payload)); break;
                case 2: output.Add(new BinaryWebSocketFrame(payload)); break;
                case 8: output.Add(new CloseWebSocketFrame(payload)); break;
                case 9: output.Add(new PingWebSocketFrame(payload)); break;
                case 10: output.Add(new PongWebSocketFrame(payload)); break;
                default: payload.Release(); break;
            }
        }
    }

    /// <summary>
    /// Writes client frames, each final and masked as RFC 6455 requires of clients.
    /// </summary>
    public class WebSocket13FrameEncoder : MessageToMessageEncoder<WebSocketFrame>
    {
        private readonly Random _random = new Random();

        protected override void Encode(IChannelHandlerContext context, WebSocketFrame message, List<object> output)
        {
            var data = message.Content;
            var length = data.ReadableBytes;
            var buf = context.Allocator.Buffer(14 + length);
            buf.WriteByte(0x80 | message.Opcode);
            if (length < 126)
            {
                buf.WriteByte(0x80 | length);
            }
            else if (length <= 0xFFFF)
            {
                buf.WriteByte(0x80 | 126);
                buf.WriteShort(length);
            }
            else
            {
                buf.WriteByte(0x80 | 127);
                buf.WriteLong(length);
            }

            var mask = new byte[4];
            _random.NextBytes(mask);
            buf.WriteBytes(mask);
            for (var i = 0; i < length; i++)
            {
                buf.WriteByte(data.GetByte(data.ReaderIndex + i) ^ mask[i % 4]);
            }

            output.Add(buf);
        }
    }
}

// Stand-in for DotNetty.Codecs.Stomp (not served by NuGet here): STOMP 1.2 frames, their encoder and a
// decoder that reads each frame whole (command, headers, body up to NUL or content-length).
// Header values are not escaped. Only the members Formula.Services.Lime uses.
using System;
using System.Collections.Generic;
using System.Text;
using DotNetty.Buffers;
using DotNetty.Common.Utilities;
using DotNetty.Transport.Channels;

namespace DotNetty.Codecs.Stomp
{
    public enum StompCommand
    {
        Stomp,
        Connect,
        Connected,
        Send,
        Subscribe,
        Unsubscribe,
        Ack,
        Nack,
        Begin,
        Abort,
        Commit,
        Disconnect,
        Message,
        Receipt,
        Error,
        Unknown
    }

    public static class StompHeaderNames
    {
        public static readonly AsciiString AcceptVersion = AsciiString.Cached("accept-version");
        public static readonly AsciiString Login = AsciiString.Cached("login");
        public static readonly AsciiString PassCode = AsciiString.Cached("passcode");
        public static readonly AsciiString Id = AsciiString.Cached("id");
        public static readonly AsciiString HeartBeat = AsciiString.Cached("heart-beat");
        public static readonly AsciiString Destination = AsciiString.Cached("destination");
        public static readonly AsciiString ContentLength = AsciiString.Cached("content-length");
    }

    public interface IStompHeaders : IHeaders<ICharSequence, ICharSequence>
    {
    }

    public class DefaultStompHeaders : DefaultHeaders<ICharSequence, ICharSequence>, IStompHeaders
    {
        private static readonly INameValidator<ICharSequence> NotNullValidator = new NullNameValidator<ICharSequence>();

        public DefaultStompHeaders() : base(AsciiString.CaseSensitiveHasher, CharSequenceValueConverter.Default, NotNullValidator)
        {
        }
    }

    public interface IStompSubFrame
    {
    }

    public interface IStompFrame : IStompSubFrame, IByteBufferHolder
    {
        StompCommand Command { get; }
        IStompHeaders Headers { get; }
    }

    public class DefaultStompFrame : DefaultByteBufferHolder, IStompFrame
    {
        public DefaultStompFrame(StompCommand command) : this(command, Unpooled.Buffer(0))
        {
        }

        public DefaultStompFrame(StompCommand command, IByteBuffer content) : base(content)
        {
            Command = command;
        }

        public StompCommand Command { get; }
        public IStompHeaders Headers { get; } = new DefaultStompHeaders();
    }

    /// <summary>
    /// Writes a frame as "COMMAND\n", "name:value\n" per header, "\n", the body and a NUL.
    /// </summary>
    public class StompSubFrameEncoder : MessageToMessageEncoder<IStompSubFrame>
    {
        protected override void Encode(IChannelHandlerContext context, IStompSubFrame message, List<object> output)
        {
            var frame = (IStompFrame)message;
            var head = new StringBuilder().Append(frame.Command.ToString().ToUpperInvariant()).Append('\n');
            foreach (var header in frame.Headers)
            {
                head.Append(header.Key).Append(':').Append(header.Value).Append('\n');
            }

            head.Append('\n');
            var buf = context.Allocator.Buffer();
            buf.WriteBytes(Encoding.UTF8.GetBytes(head.ToString()));
            buf.WriteBytes(frame.Content, frame.Content.ReaderIndex, frame.Content.ReadableBytes);
            buf.WriteByte(0);
            output.Add(buf);
        }
    }

    /// <summary>
    /// Skips heart-beat line ends, then hands on one IStompFrame per complete frame.
    /// </summary>
    public class StompSubFrameDecoder : ByteToMessageDecoder
    {
        protected override void Decode(IChannelHandlerContext context, IByteBuffer input, List<object> output)
        {
            while (input.IsReadable() && (input.GetByte(input.ReaderIndex) == '\n' || input.GetByte(input.ReaderIndex) == '\r'))
            {
                input.SkipBytes(1);
            }

            var text = input.ToString(Encoding.UTF8);
            var headEnd = text.IndexOf("\n\n", StringComparison.Ordinal);
            var crlf = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            var separator = 2;
            if (crlf >= 0 && (headEnd < 0 || crlf < headEnd))
            {
                headEnd = crlf;
                separator = 4;
            }

            if (headEnd < 0)
            {
                return;
            }

            var lines = text.Substring(0, headEnd).Replace("\r", string.Empty).Split('\n');
            var bodyStart = input.ReaderIndex + Encoding.UTF8.GetByteCount(text.Substring(0, headEnd)) + separator;
            var headers = new List<KeyValuePair<string, string>>();
            for (var i = 1; i < lines.Length; i++)
            {
                var colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    headers.Add(new KeyValuePair<string, string>(lines[i].Substring(0, colon), lines[i].Substring(colon + 1)));
                }
            }

            var contentLength = headers.Find(h => h.Key == StompHeaderNames.ContentLength.ToString()).Value;
            var bodyLength = contentLength != null
                ? int.Parse(contentLength)
                : input.ForEachByte(bodyStart, input.WriterIndex - bodyStart, ByteProcessor.FindNul) - bodyStart;
            if (bodyLength < 0 || input.WriterIndex < bodyStart + bodyLength + 1)
            {
                return;
            }

            if (!Enum.TryParse(lines[0].Trim(), true, out StompCommand command))
            {
                command = StompCommand.Unknown;
            }

            input.SetReaderIndex(bodyStart);
            var frame = new DefaultStompFrame(command, input.ReadBytes(bodyLength));
            input.SkipBytes(1);
            foreach (var header in headers)
            {
                // The first occurrence of a repeated header wins, as STOMP 1.2 asks.
                if (!frame.Headers.Contains(new AsciiString(header.Key)))
                {
                    frame.Headers.Set(new AsciiString(header.Key), new AsciiString(header.Value));
                }
            }

            output.Add(frame);
        }
    }

    /// <summary>
    /// StompSubFrameDecoder already hands on whole frames, so there is nothing left to join here.
    /// </summary>
    public class StompSubFrameAggregator : ChannelHandlerAdapter
    {
        public StompSubFrameAggregator(int maxContentLength)
        {
        }
    }
}

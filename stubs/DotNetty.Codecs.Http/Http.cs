// Stand-in for DotNetty.Codecs.Http (not served by NuGet here): the HTTP side of a WebSocket client
// handshake. HttpClientCodec reads each response whole (head and Content-Length body), so it hands
// on IFullHttpResponse directly. Only the members Formula.Services.Lime uses.
using System;
using System.Collections.Generic;
using System.Text;
using DotNetty.Buffers;
using DotNetty.Transport.Channels;

namespace DotNetty.Codecs.Http
{
    public class HttpHeaders
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public HttpHeaders Set(string name, object value)
        {
            _values[name] = value?.ToString();
            return this;
        }

        public string Get(string name) => _values.TryGetValue(name, out var value) ? value : null;

        public IEnumerable<KeyValuePair<string, string>> Entries => _values;
    }

    public class DefaultHttpHeaders : HttpHeaders
    {
    }

    public class HttpResponseStatus
    {
        public HttpResponseStatus(int code, string reasonPhrase)
        {
            Code = code;
            ReasonPhrase = reasonPhrase;
        }

        public int Code { get; }
        public string ReasonPhrase { get; }

        public override string ToString() => $"{Code} {ReasonPhrase}";
    }

    public interface IFullHttpResponse : IByteBufferHolder
    {
        HttpResponseStatus Status { get; }
        HttpHeaders Headers { get; }
    }

    public class DefaultFullHttpResponse : DefaultByteBufferHolder, IFullHttpResponse
    {
        public DefaultFullHttpResponse(HttpResponseStatus status, HttpHeaders headers, IByteBuffer content) : base(content)
        {
            Status = status;
            Headers = headers;
        }

        public HttpResponseStatus Status { get; }
        public HttpHeaders Headers { get; }
    }

    /// <summary>
    /// Decodes "HTTP/1.1 code reason", the header lines and a Content-Length body into one
    /// IFullHttpResponse. Requests are written by their senders as bytes, so writes pass through.
    /// </summary>
    public class HttpClientCodec : ByteToMessageDecoder
    {
        protected override void Decode(IChannelHandlerContext context, IByteBuffer input, List<object> output)
        {
            var headEnd = ByteBufferUtil.IndexOf(Unpooled.WrappedBuffer(Encoding.ASCII.GetBytes("\r\n\r\n")), input);
            if (headEnd < 0)
            {
                return;
            }

            var lines = input.ToString(input.ReaderIndex, headEnd - input.ReaderIndex, Encoding.ASCII).Split(new[] { "\r\n" }, StringSplitOptions.None);
            var headers = new DefaultHttpHeaders();
            for (var i = 1; i < lines.Length; i++)
            {
                var colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    headers.Set(lines[i].Substring(0, colon).Trim(), lines[i].Substring(colon + 1).Trim());
                }
            }

            int.TryParse(headers.Get("Content-Length"), out var length);
            var bodyStart = headEnd + 4;
            if (input.WriterIndex - bodyStart < length)
            {
                return;
            }

            var statusLine = lines[0].Split(new[] { ' ' }, 3);
            if (statusLine.Length < 2 || !statusLine[0].StartsWith("HTTP/") || !int.TryParse(statusLine[1], out var code))
            {
                throw new DecoderException("Invalid HTTP status line: " + lines[0]);
            }

            input.SetReaderIndex(bodyStart);
            var content = input.ReadBytes(length);
            output.Add(new DefaultFullHttpResponse(new HttpResponseStatus(code, statusLine.Length > 2 ? statusLine[2] : string.Empty), headers, content));
        }
    }

    /// <summary>
    /// HttpClientCodec already hands on whole responses, so there is nothing left to join here.
    /// </summary>
    public class HttpObjectAggregator : ChannelHandlerAdapter
    {
        public HttpObjectAggregator(int maxContentLength)
        {
        }
    }
}

/*
 * Drives the client side of the WebSocket handshake and then filters incoming frames for the STOMP
 * layer. ChannelActive starts the handshake. The first read finishes it with the server's HTTP
 * response and resolves the completion source behind HandshakeCompletion, which uses a
 * TimeoutSeconds limit. After that, text frames other than one-byte heartbeats are passed on,
 * close frames close the channel, and pong frames and other kinds are dropped.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using DotNetty.Buffers;
using DotNetty.Codecs.Http;
using DotNetty.Codecs.Http.WebSockets;
using DotNetty.Common.Concurrency;
using DotNetty.Transport.Channels;
using Formula.Core.Extensions;

namespace Formula.Services.Lime.Handlers
{
    public class WebSocketClientHandler : SimpleChannelInboundHandler<object>
    {
        private const int TimeoutSeconds = 5;
        private readonly WebSocketClientHandshaker _handshaker;
        private readonly TaskCompletionSource _completionSource;

        public WebSocketClientHandler(WebSocketClientHandshaker handshaker)
        {
            _handshaker = handshaker;
            _completionSource = new TaskCompletionSource();
        }

        public Task HandshakeCompletion => _completionSource.Task.WithTimeout(TimeSpan.FromSeconds(TimeoutSeconds));

        /// <summary>
        /// Sends the handshake request as soon as the channel connects; the returned task is not
        /// awaited.
        /// </summary>
        public override void ChannelActive(IChannelHandlerContext ctx) => _handshaker.HandshakeAsync(ctx.Channel);

        /// <summary>
        /// Left empty, so the inactive event is not forwarded to later handlers in the pipeline.
        /// </summary>
        public override void ChannelInactive(IChannelHandlerContext context)
        {
        }

        protected override void ChannelRead0(IChannelHandlerContext ctx, object msg)
        {
            var ch = ctx.Channel;
            // Until the handshake completes, each message is treated as the upgrade response; a
            // message of another type fails the cast and goes to ExceptionCaught, which fails the
            // completion source.
            if (!_handshaker.IsHandshakeComplete)
            {
                try
                {
                    _handshaker.FinishHandshake(ch, (IFullHttpResponse)msg);
                    _completionSource.TryComplete();
                }
                catch (WebSocketHandshakeException ex)
                {
                    _completionSource.TrySetException(ex);
                }

                return;
            }

            // Once the handshake is done, a stray HTTP response is an error; this throw also
            // reaches ExceptionCaught.
            if (msg is IFullHttpResponse response)
                throw new InvalidOperationException($"Unexpected FullHttpResponse (getStatus={response.Status}, content={response.Content.ToString(Encoding.UTF8)})");

            switch (msg)
            {
                case PongWebSocketFrame _:
                    //PONGED BY SERVER
                    break;

                case CloseWebSocketFrame _:
                    ch.CloseAsync();
                    break;

                case TextWebSocketFrame frame:
                {
                    if (frame.Content.ReadableBytes == 1) // EMPTY BEAT
                        break;

                    // Retain adds a reference because the base class releases msg when
                    // ChannelRead0 returns, which leaves the next handler with one live reference.
                    ctx.FireChannelRead(frame.Retain());
                    break;
                }
            }
        }

        /// <summary>
        /// Logs the exception to the console, fails the handshake task if it is still pending, and
        /// closes from this context.
        /// </summary>
        public override void ExceptionCaught(IChannelHandlerContext ctx, Exception exception)
        {
            Console.WriteLine("Exception: " + exception);
            _completionSource.TrySetException(exception);
            
            ctx.CloseAsync();
        }
    }
}

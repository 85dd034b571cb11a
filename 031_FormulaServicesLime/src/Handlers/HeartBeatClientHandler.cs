/*
 * Keeps a STOMP-over-WebSocket link alive by writing a heart-beat text frame each time a
 * writer-idle event arrives; every event, that one included, is still forwarded down the pipeline.
 */
using DotNetty.Codecs.Http.WebSockets;
using DotNetty.Codecs.Stomp;
using DotNetty.Handlers.Timeout;
using DotNetty.Transport.Channels;
using System;
using System.Text;

namespace Formula.Services.Lime.Handlers
{
    public class HeartBeatClientHandler : ChannelHandlerAdapter
    {
        public override void UserEventTriggered(IChannelHandlerContext context, object evt)
        {
            if (evt is IdleStateEvent e && e.State == IdleState.WriterIdle)
            {
                // STOMP Heart Beat Frame
                var message = context.Allocator.Buffer();
                // A single newline is the STOMP heart-beat form; the write is not awaited.
                message.WriteString("\n", Encoding.UTF8);
                var response = new TextWebSocketFrame(message);
                context.WriteAndFlushAsync(response);
            }
            base.UserEventTriggered(context, evt);
        }
    }
}

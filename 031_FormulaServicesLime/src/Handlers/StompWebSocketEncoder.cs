/*
 * Turns outgoing STOMP subframes into WebSocket text frames. The public inner encoder writes each
 * frame as byte buffers into a scratch list. Those buffers are joined into one composite buffer,
 * and its content becomes the text of a single TextWebSocketFrame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Codecs.Http.WebSockets;
using DotNetty.Codecs.Stomp;
using DotNetty.Transport.Channels;

namespace Formula.Services.Lime.Handlers
{
    public class StompWebSocketEncoder : MessageToMessageEncoder<IStompSubFrame>
    {
        private readonly StompSubFramePublicEncoder _encoder = new StompSubFramePublicEncoder();

        protected override void Encode(IChannelHandlerContext context, IStompSubFrame message, List<object> output)
        {
            var forEncode = new List<object>();
            _encoder.Encode(context, message, forEncode);

            // Cast expects the inner encoder to emit only IByteBuffer items; any other item throws
            // InvalidCastException.
            var buf = context.Allocator.CompositeBuffer().AddComponents(forEncode.Cast<IByteBuffer>());
            var jsonMessage = new TextWebSocketFrame(buf.ToString(0, buf.WritableBytes, Encoding.ASCII));
            
            output.Add(jsonMessage);
            // The frame holds its own string, so the composite buffer, and with it every encoded
            // component, is released once the frame is built.
            buf.Release();
        }
    }
}

/*
 * Unwraps incoming WebSocket text frames into UTF-8 byte buffers for the STOMP decoding further
 * down the pipeline; frames of any other type are dropped.
 */
using System.Collections.Generic;
using DotNetty.Buffers;
using DotNetty.Codecs;
using DotNetty.Codecs.Http.WebSockets;
using DotNetty.Transport.Channels;

namespace Formula.Services.Lime.Handlers
{
    public class StompWebSocketDecoder : MessageToMessageDecoder<WebSocketFrame>
    {
        protected override void Decode(IChannelHandlerContext context, WebSocketFrame message, List<object> output)
        {
            if (!(message is TextWebSocketFrame frame))
                return;

            var text = frame.Text();
            // WriteUtf8 allocates a new buffer holding a copy of the text, so the buffer stays
            // valid after the base decoder releases the incoming frame.
            var buffer = ByteBufferUtil.WriteUtf8(context.Allocator, text);
            
            output.Add(buffer);
        }
    }
}

/*
 * Exposes the protected Encode of the base STOMP subframe encoder as a public method, so
 * StompWebSocketEncoder can call it with its own output list.
 */
using System.Collections.Generic;
using DotNetty.Codecs.Stomp;
using DotNetty.Transport.Channels;

namespace Formula.Services.Lime.Handlers
{
    public class StompSubFramePublicEncoder : StompSubFrameEncoder
    {
        public new void Encode(IChannelHandlerContext context, IStompSubFrame message, List<object> output)
        {
            base.Encode(context, message, output);
        }
    }
}

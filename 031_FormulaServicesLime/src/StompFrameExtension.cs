/*
 * Reads a STOMP frame's body as text, using UTF-8 unless another encoding is passed.
 */
using DotNetty.Codecs.Stomp;
using System;
using System.Text;

namespace Formula.Services.Lime
{
    public static class StompFrameExtension
    {
        public static string GetString(this IStompFrame frame, Encoding encoding = null)
        {
            if(frame == null)
            {
                throw new ArgumentNullException(nameof(frame));
            }

            if(encoding == null)
            {
                encoding = Encoding.UTF8;
            }
            // All readable bytes are read and the reader index advances, so a second call on the
            // same frame returns an empty string.
            return frame.Content.ReadString(frame.Content.ReadableBytes, encoding);
        }
    }
}

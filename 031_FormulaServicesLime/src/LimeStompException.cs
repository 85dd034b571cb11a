/*
 * Exception that keeps the body text of a STOMP frame in JsonResult.
 */
using DotNetty.Codecs.Stomp;
using System;

namespace Formula.Services.Lime
{
    public class LimeStompException : Exception
    {
        public LimeStompException(IStompFrame frame)
        {
            if (frame == null)
            {
                throw new ArgumentNullException(nameof(frame));
            }

            // Reading the body consumes the frame's content.
            JsonResult = frame.GetString();
        }

        public string JsonResult { get; }
    }
}

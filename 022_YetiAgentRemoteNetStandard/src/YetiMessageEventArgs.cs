/*
 * Carries the raw text of a sent or received message to MessageSent and MessageReceived handlers.
 */
using System;

namespace YetiAgentRemote.NetStandard
{
    public class YetiMessageEventArgs : EventArgs
    {
        public YetiMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
    }
}

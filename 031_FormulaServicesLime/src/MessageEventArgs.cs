/*
 * Event arguments that hand a received LimePushMessage to subscribers; the message is stored as
 * given, null included.
 */
using Formula.Services.Lime.Data;
using System;

namespace Formula.Services.Lime
{
    public class MessageEventArgs : EventArgs
    {
        public LimePushMessage PushMessage { get; }

        public MessageEventArgs(LimePushMessage pushMessage)
        {
            PushMessage = pushMessage;
        }
    }
}

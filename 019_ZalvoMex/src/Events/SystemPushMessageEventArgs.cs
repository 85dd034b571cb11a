using System;

namespace ZalvoMex.Events
{
    public class SystemPushMessageEventArgs : EventArgs
    {
    }
}

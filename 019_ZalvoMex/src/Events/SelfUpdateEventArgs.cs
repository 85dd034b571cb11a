using System;

namespace ZalvoMex.Events
{
    public class SelfUpdateEventArgs : EventArgs
    {
    }
}

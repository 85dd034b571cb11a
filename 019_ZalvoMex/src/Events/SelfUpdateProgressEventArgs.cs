using System;

namespace ZalvoMex.Events
{
    public class SelfUpdateProgressEventArgs : EventArgs
    {
    }
}

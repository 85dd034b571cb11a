using System;

namespace ZalvoMex.Events
{
    public class MenuChangedEventArgs : EventArgs
    {
    }
}

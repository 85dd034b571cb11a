using System;

namespace ZalvoMex.Events
{
    public class MainUserUpdatedEventArgs : EventArgs
    {
    }
}

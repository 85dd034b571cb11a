using System;

namespace ZalvoMex.Events
{
    public class PasswordStatusChangedEventArgs : EventArgs
    {
    }
}

using System;

namespace ZalvoMex.Events
{
    public class NetworkConnectivityEventArgs : EventArgs
    {
    }
}

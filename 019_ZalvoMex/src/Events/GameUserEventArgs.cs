using System;

namespace ZalvoMex.Events
{
    public class GameUserEventArgs : EventArgs
    {
    }
}

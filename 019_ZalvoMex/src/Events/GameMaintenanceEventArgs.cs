using System;

namespace ZalvoMex.Events
{
    public class GameMaintenanceEventArgs : EventArgs
    {
    }
}

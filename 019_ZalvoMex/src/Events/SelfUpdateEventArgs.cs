using System;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Events
{
    public class SelfUpdateEventArgs : EventArgs
    {
        public SelfUpdateEventArgs(SelfUpdateStatus status)
        {
            Status = status;
        }

        public SelfUpdateStatus Status { get; }
    }
}

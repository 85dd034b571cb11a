using System;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Events
{
    public class SelfUpdateProgressEventArgs : EventArgs
    {
        public SelfUpdateProgressEventArgs(SelfUpdateStatus status, double progress)
        {
            Status = status;
            Progress = progress;
        }

        public SelfUpdateStatus Status { get; }

        public double Progress { get; }
    }
}

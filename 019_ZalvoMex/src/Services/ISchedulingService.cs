/*
 * Starts and stops timers whose ticks raise self-update and game status refresh events.
 */
using System;

namespace ZalvoMex.Services
{
    public interface ISchedulingService
    {
        event EventHandler OccurredSelfUpdateTimer;
        event EventHandler OccurredGameStatusRefreshTimer;

        void StartTimer();
        void StopTimer();
    }
}

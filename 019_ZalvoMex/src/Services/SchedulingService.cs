using System;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Timers for game status refresh and self update checks.
    /// </summary>
    public class SchedulingService : ISchedulingService, IDisposable
    {
        /// <summary>
        /// Intervals are in milliseconds, as System.Timers.Timer uses them.
        /// </summary>
        private readonly double _gameStatusRefreshInterval;
        private readonly ILogHandler _logHandler;
        private readonly double _selfUpdateInterval;
        private bool _disposed;
        /// <summary>
        /// Timers run on the thread pool, so handlers of the events below do not run on the UI
        /// thread.
        /// </summary>
        private System.Timers.Timer _gameStatusRefreshTimer;
        private System.Timers.Timer _selfUpdateTimer;

        public event EventHandler GameStatusRefreshTimerElapsed;
        public event EventHandler SelfUpdateTimerElapsed;
    }
}

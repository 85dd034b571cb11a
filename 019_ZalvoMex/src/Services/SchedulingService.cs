/*
 * Runs two System.Timers timers, one for game status refresh and one for self-update. Each raises
 * its own event at the interval given at construction. StartTimer always disposes and recreates
 * both; StopTimer and Dispose dispose them.
 */
using System;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public class SchedulingService : ISchedulingService, IDisposable
    {
        /// <summary>
        /// Milliseconds, as System.Timers.Timer takes its interval.
        /// </summary>
        private readonly double _gameStatusRefreshInterval;
        private readonly ILogHandler _logHandler;
        private readonly double _selfUpdateInterval;
        private bool _disposed;
        private System.Timers.Timer _gameStatusRefreshTimer;
        private System.Timers.Timer _selfUpdateTimer;

        public event EventHandler OccurredGameStatusRefreshTimer;
        public event EventHandler OccurredSelfUpdateTimer;

        public SchedulingService(ILogHandler logHandler, double gameStatusRefreshInterval, double selfUpdateInterval)
        {
            _logHandler = logHandler;
            _gameStatusRefreshInterval = gameStatusRefreshInterval;
            _selfUpdateInterval = selfUpdateInterval;
        }

        /// <summary>
        /// Starts both timers afresh; each raises its event every interval until stopped.
        /// </summary>
        public void StartTimer()
        {
            // Stopping first means a second StartTimer leaves one pair of timers running, not two.
            StopTimer();
            _gameStatusRefreshTimer = new System.Timers.Timer(_gameStatusRefreshInterval);
            // Elapsed fires on a thread-pool thread, so subscribers of both events run off the UI
            // thread.
            _gameStatusRefreshTimer.Elapsed += (s, e) => OccurredGameStatusRefreshTimer?.Invoke(this, EventArgs.Empty);
            _selfUpdateTimer = new System.Timers.Timer(_selfUpdateInterval);
            _selfUpdateTimer.Elapsed += (s, e) => OccurredSelfUpdateTimer?.Invoke(this, EventArgs.Empty);
            // AutoReset stays at its default of true, so each timer repeats until disposed.
            _gameStatusRefreshTimer.Start();
            _selfUpdateTimer.Start();
        }

        public void StopTimer()
        {
            // Disposing stops the timer, and the nulls make a repeated StopTimer harmless.
            _gameStatusRefreshTimer?.Dispose();
            _gameStatusRefreshTimer = null;
            _selfUpdateTimer?.Dispose();
            _selfUpdateTimer = null;
        }

        public void Dispose()
        {
            if (_disposed)
                return;

            _disposed = true;
            StopTimer();
        }
    }
}

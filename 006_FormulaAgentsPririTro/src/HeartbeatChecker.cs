/*
 * Watches the proxy manager's connection state on a repeating System.Timers.Timer and raises
 * HeartbeatStopped on every tick that finds IsConnected false. Start first tears down any running
 * timer, so repeated calls leave a single timer. Stop and Dispose both end in StopChecking, which
 * stops, unhooks, disposes and clears the timer. Elapsed, and so the event, runs on a thread-pool
 * thread rather than on the caller's thread.
 */
using System;
using Timer = System.Timers.Timer;

namespace Formula.Agents.PririTro
{
    public class HeartbeatChecker : IDisposable
    {
        private const int DefaultInterval = 10;

        private readonly int _intervalSeconds;
        private readonly IPurpleOnProxyManager _proxyManager;

        private bool _disposed;
        private Timer _timer;

        public HeartbeatChecker(IPurpleOnProxyManager proxyManager, int intervalSeconds = DefaultInterval)
        {
            _proxyManager = proxyManager ?? throw new ArgumentNullException("proxyManager");

            // Zero or negative values throw; the default of 10 seconds gives a 10000 ms period.
            _intervalSeconds = intervalSeconds > 0
                ? intervalSeconds
                : throw new ArgumentException("The intervalSeconds cannot be less than or equal to zero.");
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public event EventHandler HeartbeatStopped;

        public void Start()
        {
            Stop();

            StartChecking();
        }

        public void Stop()
        {
            if (_timer != null)
            {
                StopChecking();
            }
        }

        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                StopChecking();
            }

            _disposed = true;
        }

        private void StartChecking()
        {
            // AutoReset keeps its default of true, so the check repeats until StopChecking runs.
            _timer = new Timer(_intervalSeconds * 1000);
            _timer.Elapsed += OnCheck;
            _timer.Start();
        }

        private void StopChecking()
        {
            if (_timer != null)
            {
                _timer.Stop();
                _timer.Elapsed -= OnCheck;
                _timer.Dispose();
                _timer = null;
            }
        }

        private void OnCheck(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A lasting disconnect fires the event on each tick, not just once.
            if (!_proxyManager.IsConnected)
            {
                HeartbeatStopped?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

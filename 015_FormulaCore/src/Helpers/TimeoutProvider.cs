/*
 * Holds one process-wide timeout in seconds; Current stays null until SetTimeoutSeconds first
 * runs, and each call replaces it with a new instance.
 */
namespace Formula.Core.Helpers
{
    public class TimeoutProvider
    {
        private readonly int _timeoutSeconds;

        private TimeoutProvider(int timeoutSeconds = 10)
        {
            this._timeoutSeconds = timeoutSeconds;
        }

        public static TimeoutProvider Current { get; private set; }

        public static void SetTimeoutSeconds(int timeoutSeconds)
        {
            Current = new TimeoutProvider(timeoutSeconds);
        }

        public int GetTimeoutSeconds()
        {
            return this._timeoutSeconds;
        }
    }
}

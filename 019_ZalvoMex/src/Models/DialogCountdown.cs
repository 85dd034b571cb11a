using ReactiveUI;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Closes a dialog after a number of seconds.
    /// </summary>
    public class DialogCountdown
    {
        /// <summary>
        /// Seconds used when no count is given.
        /// </summary>
        private const int DefaultCountdownSeconds = 5;

        private string _countdownMessage;
        private readonly int _countdownSeconds;
        /// <summary>
        /// Result reported when the countdown runs out. Null means no answer.
        /// </summary>
        private readonly bool? _bypassResult;

        /// <summary>
        /// The count given, or the default when none was.
        /// </summary>
        public int CountdownSeconds => _countdownSeconds > 0 ? _countdownSeconds : DefaultCountdownSeconds;

        /// <summary>
        /// Shown under the message; "{0}" takes the seconds left.
        /// </summary>
        public string CountdownMessage => _countdownMessage;

        public bool? BypassResult => _bypassResult;
    }
}

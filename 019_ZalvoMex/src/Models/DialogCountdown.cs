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
    }
}

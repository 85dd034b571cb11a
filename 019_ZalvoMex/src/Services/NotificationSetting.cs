using Formula.Domain;

using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    /// <summary>
    /// User choices for which notifications are shown, saved as JSON.
    /// </summary>
    public class NotificationSetting
    {
        /// <summary>
        /// Off by default: reward completion notices are not shown unless turned on.
        /// </summary>
        bool _showRewardCompleted = false;

        /// <summary>
        /// Whether notifications are shown (they are by default).
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public ZalvoMex.Models.AlarmPosition Position { get; set; }
    }
}

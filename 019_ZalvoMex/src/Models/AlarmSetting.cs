using Formula.Domain;
using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Alarm preferences, stored as a setting object.
    /// </summary>
    public class AlarmSetting : SettingObject
    {
        /// <summary>
        /// Screen position of alarms.
        /// </summary>
        private AlarmPosition _alarmPosition;
        private bool _useAlarm;
        private bool _useGameNewsAlarm;
    }
}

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

        /// <summary>
        /// Alarms on or off; the talk tool is told of each change (UseAlarmChangedHandler).
        /// </summary>
        public bool UseAlarm
        {
            get => _useAlarm;
            set => this.RaiseAndSetIfChanged(ref _useAlarm, value);
        }
    }
}

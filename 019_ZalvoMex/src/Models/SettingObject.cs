/*
 * A base for settings that turns each property change notification into a SettingChanged event
 * with the property name, unless change reporting is switched off. Subclasses only call
 * RaiseAndSetIfChanged in their setters.
 */
using ZalvoMex.Events;
using System;
using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Models
{
    [JsonObject]
    public class SettingObject : ReactiveObject
    {
        private bool _ignoreObjectChanged;
        private EventHandler<SettingChangedEventArgs> _settingChanged;

        public SettingObject()
        {
            PropertyChanged += (s, e) =>
            {
                // While _ignoreObjectChanged is true, PropertyChanged is still raised but
                // SettingChanged is not.
                if (!_ignoreObjectChanged)
                    _settingChanged?.Invoke(this, new SettingChangedEventArgs(e.PropertyName));
            };
        }

        /// <summary>
        /// Raised after one of the setting's properties changes.
        /// </summary>
        public event EventHandler<SettingChangedEventArgs> SettingChanged
        {
            add => _settingChanged += value;
            remove => _settingChanged -= value;
        }
    }
}

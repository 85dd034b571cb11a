using ZalvoMex.Events;
using System;
using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Models
{
    /// <summary>
    /// Base for setting types.
    /// </summary>
    [JsonObject]
    public class SettingObject : ReactiveObject
    {
        /// <summary>
        /// Suppresses change events while set.
        /// </summary>
        private bool _ignoreObjectChanged;
        private EventHandler<SettingChangedEventArgs> _settingChanged;
    }
}

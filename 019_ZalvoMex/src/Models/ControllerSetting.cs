/*
 * A setting object that holds one flag for input mapping. Each change to it is reported through
 * SettingChanged.
 */
using Newtonsoft.Json;
using ReactiveUI;

namespace ZalvoMex.Models
{
    public class ControllerSetting : SettingObject
    {
        private bool _isEnableInputMapping;
    }
}

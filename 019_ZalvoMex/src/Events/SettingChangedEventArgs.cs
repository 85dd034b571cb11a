using System;

namespace ZalvoMex.Events
{
    public class SettingChangedEventArgs : EventArgs
    {
        public SettingChangedEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}

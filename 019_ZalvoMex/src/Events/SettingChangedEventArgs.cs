using System;

namespace ZalvoMex.Events
{
    public class SettingChangedEventArgs : EventArgs
    {
    }
}

using System;

namespace ZalvoMex.PurpleInput
{
    /// <summary>
    /// Sent while a shortcut is being changed on the key pad.
    /// </summary>
    public class KeyPadChangingEventArgs : EventArgs
    {
    }
}

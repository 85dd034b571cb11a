using System;

namespace ZalvoMex.Events
{
    public class ModuleUpdateEventArgs : EventArgs
    {
    }
}

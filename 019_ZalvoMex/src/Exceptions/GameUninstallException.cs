using System;

namespace ZalvoMex.Exceptions
{
    public class GameUninstallException : Exception
    {
    }
}

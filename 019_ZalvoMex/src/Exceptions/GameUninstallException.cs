using System;

namespace ZalvoMex.Exceptions
{
    public class GameUninstallException : Exception
    {
        public GameUninstallException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}

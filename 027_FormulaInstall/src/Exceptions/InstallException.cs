/*
 * Exception for installer failures; KamuseConfig uses the two-argument form to wrap parse
 * failures, with the failing method's name as the message.
 */
using System;

namespace Formula.Install.Exceptions
{
    /// <summary>
    /// install exception
    /// </summary>
    public class InstallException : Exception
    {
        public InstallException(string message) : base(message) { }
        public InstallException(string message, Exception exception) : base(message, exception) { }
    }
}

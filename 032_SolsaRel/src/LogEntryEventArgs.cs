/*
 * Carries one native log message to LogArrived subscribers; the text cannot change afterward.
 */
using System;

namespace SolsaRel
{
    public class LogEntryEventArgs : EventArgs
    {
        public LogEntryEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}

/*
 * Wraps an exception in event arguments so a handler can receive it through an EventHandler.
 */
using System;

namespace Formula.Services.Lime
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception ex)
        {
            Exception = ex;
        }
        public Exception Exception { get; }
    }
}

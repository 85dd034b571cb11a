/*
 * Carries an exception to InnerError handlers of YetiAgentRemote for socket, handler and send
 * failures.
 */
using System;

namespace YetiAgentRemote.NetStandard
{
    public class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; set; }
    }
}

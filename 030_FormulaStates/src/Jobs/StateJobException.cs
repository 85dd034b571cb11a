/*
 * General job exception with a message and an optional inner exception; it wraps builder creation
 * failures.
 */
using System;

namespace Formula.States.Jobs
{
    public class StateJobException : Exception
    {
        public StateJobException(string message)
            : base(message)
        {
        }

        public StateJobException(string message, Exception exception)
            : base(message, exception)
        {
        }
    }
}

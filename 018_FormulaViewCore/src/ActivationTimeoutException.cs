/*
 * Marks activation handling that ran past its time limit. It adds no members, so callers can catch
 * the timeout case by its type.
 */
using System;

namespace Formula.View.Core
{
    public class ActivationTimeoutException : ActivationHandlerException
    {
        public ActivationTimeoutException(Exception exception, string handlerType)
            : base(exception, handlerType)
        {
        }

        public ActivationTimeoutException(string message, Exception exception, string handlerType)
            : base(message, exception, handlerType)
        {
        }
    }
}

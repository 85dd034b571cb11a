/*
 * Exception that wraps a failure from activation handling and records the name of the handler type
 * that reported it.
 */
using System;

namespace Formula.View.Core
{
    public class ActivationHandlerException : Exception
    {
        public ActivationHandlerException(Exception exception, string handlerType)
            : base(exception?.Message, exception)
        {
            Exception = exception;
            HandlerType = handlerType;
        }

        public ActivationHandlerException(string message, Exception exception, string handlerType)
            : base(message, exception)
        {
            Exception = exception;
            HandlerType = handlerType;
        }

        public Exception Exception { get; }
        public string HandlerType { get; }
    }
}

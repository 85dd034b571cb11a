/*
 * Raised by Start, either with its own message or wrapping another exception and its message.
 */
using System;

namespace Formula.Controller.Exceptions
{
    public class GamePadHandlerStartException : Exception
    {
        public GamePadHandlerStartException(Exception e) : base(e.Message, e)
        {
        }
        public GamePadHandlerStartException(string message) : base(message)
        {

        }
    }
}

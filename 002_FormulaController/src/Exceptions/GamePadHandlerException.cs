/*
 * Wraps a failure during a controller query, carrying the GamePadResult known at that point and
 * reusing the inner exception's message.
 */
using System;
using Formula.Controller.Enums;

namespace Formula.Controller.Exceptions
{
    public class GamePadHandlerException : Exception
    {
        public GamePadHandlerException(GamePadResult gamePadResult, Exception innerException) : base(innerException.Message, innerException)
        {
            GamePadResult = gamePadResult;
        }
        public GamePadResult GamePadResult { get; }
    }
}

/*
 * Wraps any failure in GamePadHandler's constructor, copying the inner exception's message.
 */
using System;

namespace Formula.Controller.Exceptions
{
    public class GamePadHandlerInitializeException : Exception
    {
        public GamePadHandlerInitializeException(Exception e) : base(e.Message, e)
        {
        
        }
    }
}

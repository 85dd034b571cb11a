/*
 * Exception carrying only a message, thrown when the same adorned control is registered a second
 * time.
 */
using System;

namespace Formula.View.Core.Exceptions
{
    public class AlreadyRegisteredException : Exception
    {
        public AlreadyRegisteredException(string message) : base(message)
        {

        }
    }
}

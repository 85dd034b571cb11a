/*
 * Plain exception for the user country API, with the three standard constructors and no extra
 * state or ExceptionParam data.
 */
using System;

namespace Formula.Services.Platform.Exceptions
{
    public class UserCountryApiException : Exception
    {
        public UserCountryApiException()
        {
        }

        public UserCountryApiException(string message)
            : base(message)
        {
        }
        
        public UserCountryApiException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

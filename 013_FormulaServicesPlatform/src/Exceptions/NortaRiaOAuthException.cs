/*
 * OAuth failure that records an HTTP status plus the fields of the OAuth error body, falling back
 * to the raw body when it cannot be read as JSON. The message always comes from the inner
 * exception, and it is the default base message when no inner exception is given.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Log.Enums;
    using Log.Models.Logis.Params;
    using Newtonsoft.Json;
    
    #endregion
    
    public sealed class NortaRiaOAuthException : Exception
    {
        #region Constructors

        public NortaRiaOAuthException(Exception exception)
            : base(exception?.Message, exception)
        {
            // -1 marks a failure without an HTTP status; Error then holds the whole exception
            // text.
            StatusCode = -1;
            Error = exception?.ToString();
        }

        public NortaRiaOAuthException(int statusCode, string rawErrorResponse, Exception exception = null)
            : base(exception?.Message, exception)
        {
            StatusCode = statusCode;
            
            try
            {
                var errorContext = JsonConvert.DeserializeObject<NcOAuthErrorContext>(rawErrorResponse);
                if (errorContext == null)
                {
                    // A body that deserializes to null is sent down the same catch path as
                    // malformed JSON.
                    throw new JsonSerializationException("Failed to deserialize error response.");
                }
                
                Error = errorContext.Error;
                ErrorDescription = errorContext.ErrorDescription;
                ErrorUri = errorContext.ErrorUri;
                State = errorContext.State;
            }
            catch (Exception jsonSerializationException)
            {
                // On any parse failure, the raw body becomes Error and the description embeds both
                // the body and the exception; ErrorUri and State stay null.
                Error = rawErrorResponse;
                ErrorDescription =
                    $"Failed to deserialize error response. Raw response: {rawErrorResponse}, Exception: {jsonSerializationException}";
            }
        }

        #endregion

        #region Public Properties
        
        public int StatusCode { get; }

        public string Error { get; }

        public string ErrorDescription { get; }

        public string ErrorUri { get; }

        public string State { get; }
        #endregion
    }
}

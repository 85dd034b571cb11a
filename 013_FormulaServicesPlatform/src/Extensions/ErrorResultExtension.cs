/*
 * Classifies an IErrorResult by its HTTP status code, telling whether a failure should trip a
 * circuit breaker or counts as a failed connection; both checks throw on a null result.
 */
namespace Formula.Services.Platform.Extensions
{
    #region Using Directives
    
    using System;
    using System.Net;
    using Platform.Data;
    
    #endregion
    
    public static class ErrorResultExtension
    {
        #region Constants

        /// <summary>
        /// Zero is not a defined HTTP status, so it is cast to HttpStatusCode below to compare with
        /// a result's StatusCode.
        /// </summary>
        private const int NetworkNoResponse = 0;
        
        #endregion

        #region Public Methods
        
        public static bool IsCircuitBreakError(this IErrorResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }
            
            // Only 503 and 504 count, so other 5xx codes such as 500 return false.
            return result.StatusCode == HttpStatusCode.ServiceUnavailable
                || result.StatusCode == HttpStatusCode.GatewayTimeout;
        }
        
        public static bool GetIsConnectionFailed(this IErrorResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }
            
            // 403 and 404 are grouped with zero, so a 404 returns true here but false from
            // IsCircuitBreakError.
            return result.StatusCode == (HttpStatusCode)NetworkNoResponse
                || result.StatusCode == HttpStatusCode.Forbidden
                || result.StatusCode == HttpStatusCode.NotFound;
        }
        
        #endregion
    }
}

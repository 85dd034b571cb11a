/*
 * Carries the raw request and response headers and bodies plus an error result. It derives from
 * Exception directly, so it has no ExceptionParam and its message stays the default.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Platform.Data;
    using Formula.Services.Log.Enums;
    
    #endregion
    
    public class CliGateException : Exception
    {
        #region Constructors

        public CliGateException(string requestHeader, string requestBody, string responseHeader, string responseBody, IErrorResult result)
        {
            RequestHeader = requestHeader;
            RequestBody = requestBody;
            ResponseHeader = responseHeader;
            ResponseBody = responseBody;
            Result = result;
        }
        
        #endregion
        
        #region Public Properties
        
        public string RequestHeader { get; }
        
        public string RequestBody { get; }
        
        public string ResponseHeader { get; }
        
        public string ResponseBody { get; }
        
        /// <summary>
        /// The only settable property, so Result can be replaced after the exception is created.
        /// </summary>
        public IErrorResult Result { get; set; }
        
        #endregion
    }
}

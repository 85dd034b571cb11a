/*
 * Gateway network error exception with no behavior of its own. Its constructors mirror
 * ApiGateFailException, so only the result or message reaches ExceptionParam unless
 * ErrorResultContext is set afterwards.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Log.Enums;
    using Formula.Services.Platform.Data;

    #endregion
    
    public class ApiGateNetworkErrorException : ApiExceptionBase
    {
        #region Constructors and Destructors
        
        public ApiGateNetworkErrorException() : base() { }
        
        public ApiGateNetworkErrorException(IErrorResult result) : base(result) { }
        
        public ApiGateNetworkErrorException(string message, Exception innerException) : base(message, innerException) { }
        #endregion
    }
}

/*
 * Gateway failure exception with no behavior of its own. No constructor accepts an
 * ErrorResultContext, so the request fields in ExceptionParam stay null unless ErrorResultContext
 * is assigned later.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Log.Enums;
    using Formula.Services.Platform.Data;

    #endregion
    
    public class ApiGateFailException : ApiExceptionBase
    {
        #region Constructors and Destructors
        
        public ApiGateFailException() : base() { }
        
        public ApiGateFailException(IErrorResult result) : base(result) { }
        
        public ApiGateFailException(string message, Exception innerException) : base(message, innerException) { }
        #endregion
    }
}

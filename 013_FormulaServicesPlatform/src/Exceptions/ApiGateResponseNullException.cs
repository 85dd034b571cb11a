/*
 * Exception for a null gateway response, built the same way as ApiGateFailException. Without a
 * context argument, ExceptionParam gets only the result's content and error code.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Log.Enums;
    using Formula.Services.Platform.Data;

    #endregion
    
    public class ApiGateResponseNullException : ApiExceptionBase
    {
        #region Constructors and Destructors
        
        public ApiGateResponseNullException() : base() { }
        
        public ApiGateResponseNullException(IErrorResult result) : base(result) { }
        
        public ApiGateResponseNullException(string message, Exception innerException) : base(message, innerException) { }
        #endregion
    }
}

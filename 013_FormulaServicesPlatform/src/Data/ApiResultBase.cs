/*
 * Wraps an optional IErrorResult for an API call. A null ErrorResult means success, so the derived
 * properties fall back to HttpStatusCode.OK, error 0 and a null message.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives

    using System.Net;
    using Formula.Services.Platform.Extensions;
    
    #endregion
    
    public class ApiResultBase : ICircuitBreakError, IResult
    {
        public ApiResultBase()
        {
        }
        
        /// <summary>
        /// Builds an AppErrorResult from a numeric code. statusCode defaults to OK, so an error
        /// result can still report OK.
        /// </summary>
        public ApiResultBase(int error, string errorMsg = null, HttpStatusCode statusCode = HttpStatusCode.OK)
        {
            ErrorResult = new AppErrorResult {
                StatusCode = statusCode, 
                Error = error,
                Text = errorMsg
            };
        }

        public ApiResultBase(IErrorResult errorResult)
        {
            ErrorResult = errorResult;
        }
        
        public IErrorResult ErrorResult { get; }
        
        public ErrorResultDetail ErrorResultDetail => ErrorResult?.ErrorDetail;
        
        public HttpStatusCode StatusCode => ErrorResult?.StatusCode ?? HttpStatusCode.OK;
        
        /// <summary>
        /// Checks for null first because IsCircuitBreakError throws on a null result.
        /// </summary>
        public bool IsCircuitBreakError => ErrorResult != null && ErrorResult.IsCircuitBreakError();

        public virtual string ErrorMessage => ErrorResult?.Text;
        
        public int Error => ErrorResult?.Error ?? 0;
    }
}

/*
 * Gateway API exception that adds nothing to ApiExceptionBase. Unlike ApiGateFailException and its
 * siblings, its result constructor also takes an ErrorResultContext, so the request URI, method
 * and status reach ExceptionParam.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Platform.Data;
    using Log.Enums;

    #endregion
    
    /// <summary>
    /// The parameterless constructor leaves Result and ErrorResultContext unset, so ExceptionParam
    /// stays empty until they are assigned.
    /// </summary>
    public class ApiGateException : ApiExceptionBase
    {
        #region Constructors and Destructors
        
        /// <summary>
        /// 게이트웨이 인터페이스 031 버전 예외입니다.
        /// <para />URL에 파라미터가 문자로 설정되어 보내므로 URL 빌더를 쓰지 못합니다.
        /// </summary>
        public ApiGateException()
            : base()
        {
        }
        
        /// <summary>
        /// 게이트웨이 인터페이스 031 버전 예외입니다.
        /// <para />URL에 파라미터가 문자로 설정되어 보내므로 URL 빌더를 쓰지 못합니다.
        /// </summary>
        public ApiGateException(IErrorResult result, ErrorResultContext resultContext)
            : base(result, resultContext)
        {
        }
        
        /// <summary>
        /// 게이트웨이 인터페이스 031 버전 예외입니다.
        /// <para />URL에 파라미터가 문자로 설정되어 보내므로 URL 빌더를 쓰지 못합니다.
        /// </summary>
        public ApiGateException(string message, Exception innerException, ErrorResultContext resultContext = null)
            : base(message, innerException, resultContext)
        {
        }
        #endregion
    }
}

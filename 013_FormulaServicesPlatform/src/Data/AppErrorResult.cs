/*
 * Application-side error result tagged "App" that can also carry the caught exception, a message
 * and a NetworkFallbackRetry flag; ApiResultBase builds one from a numeric code.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives
    
    using System;

    #endregion
    
    public class AppErrorResult : ErrorResultBase
    {
        #region Constructors

        public AppErrorResult()
        {
            ErrorType = "App";
        }
        #endregion

        #region Public Properties

        public Exception ErrorException { get; set; }
        
        public string ErrorMessage { get; set; }
        
        public bool NetworkFallbackRetry { get; set; }
        #endregion
    }
}

/*
 * Base for API exceptions that keeps an IErrorResult and request context and mirrors both into
 * ExceptionParam, the data exposed through IExceptionParam. The Result and ErrorResultContext
 * setters do the copying, so assigning either one at any time refreshes ExceptionParam. The
 * parameterless constructor sets neither and leaves ExceptionParam empty.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Log.Enums;
    using Formula.Services.Log.Models.Logis;
    using Formula.Services.Log.Models.Logis.Params;
    using Platform.Data;
    
    #endregion
    
    public abstract class ApiExceptionBase : Exception, IExceptionParam
    {
        #region Fields

        private ErrorResultContext _errorResultContext;
        private IErrorResult _result;

        #endregion
        
        #region Constructors and Destructors
        
        protected ApiExceptionBase()
            : base()
        {
        }

        protected ApiExceptionBase(IErrorResult result, ErrorResultContext resultContext = null)
        {
            // A null result throws here. resultContext may be null, which leaves the request
            // fields null.
            Result = result ?? throw new ArgumentNullException(nameof(result));
            ErrorResultContext = resultContext;
        }
        
        protected ApiExceptionBase(string message, Exception innerException, ErrorResultContext resultContext = null)
            : base(message, innerException)
        {
            // The message becomes the Text of a new AppErrorResult, so Result is never null after
            // this constructor.
            Result = new AppErrorResult { Text = message };
            ErrorResultContext = resultContext;
        }
        
        #endregion

        #region Public Properties
        
        /// <summary>
        /// Initialized before any constructor body runs, so the setters called from the
        /// constructors always have an object to write into.
        /// </summary>
        public ExceptionParams ExceptionParam { get; } = new ExceptionParams();
        
        public virtual LogisLogKeys LogisLogKey { get; } = LogisLogKeys.RPAsyncPtcFail;
        #endregion

        #region Properties
        
        public IErrorResult Result
        {
            get { return _result; }
            set { _result = value; SetErrorResultToApiExceptionParams(); }
        }
        
        public ErrorResultContext ErrorResultContext
        {
            get { return _errorResultContext; }
            set { _errorResultContext = value; SetErrorResultContextToApiExceptionParams(); }
        }
        
        #endregion

        #region Methods

        private void SetErrorResultToApiExceptionParams()
        {
            ExceptionParam.ResponseResult = Result?.Content;
            ExceptionParam.NpErrorCode = Result?.Error;
        }
        
        private void SetErrorResultContextToApiExceptionParams()
        {
            ExceptionParam.RequestUri = ErrorResultContext?.Uri;
            // With a null context the null-conditional yields null for all three fields instead of
            // throwing.
            ExceptionParam.RequestMethod = ErrorResultContext?.Method.ToString();
            ExceptionParam.HttpStatusCode = ErrorResultContext?.HttpStatusCode;
        }
        
        #endregion
    }
}

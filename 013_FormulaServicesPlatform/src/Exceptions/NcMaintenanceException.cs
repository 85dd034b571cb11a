/*
 * Maintenance exception shaped like ApiGateException. Its result constructor takes an
 * ErrorResultContext, which may be null, and its message constructor wraps the message in an
 * AppErrorResult through ApiExceptionBase.
 */
namespace Formula.Services.Platform.Exceptions
{
    #region Using Directives
    
    using System;
    using Formula.Services.Log.Enums;
    using Formula.Services.Platform.Data;

    #endregion
    
    public class NcMaintenanceException : ApiExceptionBase
    {
        #region Constructors and Destructors

        public NcMaintenanceException() : base() { }

        public NcMaintenanceException(IErrorResult result, ErrorResultContext resultContext)
            : base(result, resultContext) { }

        public NcMaintenanceException(string message, Exception innerException, ErrorResultContext resultContext = null)
            : base(message, innerException, resultContext) { }
        #endregion
    }
}

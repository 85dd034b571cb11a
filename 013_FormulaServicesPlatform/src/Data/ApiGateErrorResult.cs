/*
 * Error result whose ErrorType is fixed to "ApiGate" at construction; all other state comes from
 * ErrorResultBase.
 */
namespace Formula.Services.Platform.Data
{
    #region Using Directives
    
    
    #endregion
    
    public class ApiGateErrorResult : ErrorResultBase
    {
        #region Constructors

        public ApiGateErrorResult()
        {
            ErrorType = "ApiGate";
        }
        
        #endregion
    }
}

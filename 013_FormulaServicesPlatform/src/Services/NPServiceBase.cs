/*
 * A base class that holds an optional IWebApiService.
 */
using Formula.Services.Platform.Data;
using Formula.Services.Services;

namespace Formula.Services.Platform.Services
{
    public class NPServiceBase
    {
        public NPServiceBase(IWebApiService webApiService)
        {
            WebApiService = webApiService;
        }

        /// <summary>
        /// This constructor leaves WebApiService null, so code built through it cannot use that
        /// property.
        /// </summary>
        public NPServiceBase()
        {
        }

        protected IWebApiService WebApiService { get; }

        /// <summary>
        /// Virtual so subclasses can supply their own error; the base returns an empty ErrorResult.
        /// </summary>
        public virtual ErrorResult GetErrorResult() => new ErrorResult();
    }
}

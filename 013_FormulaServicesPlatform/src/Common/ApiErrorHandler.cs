using System;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;

namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// Writes each failed API call to the log as an exception of the caller's type.
    /// </summary>
    public class ApiErrorHandler : IApiErrorHandler
    {
        private readonly ILogHandler _logHandler;

        public ApiErrorHandler(ILogHandler logHandler)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public Task HandleAsync<T>(ErrorResultContext errorContext) where T : ApiExceptionBase, new()
        {
            var exception = new T { Result = errorContext?.Result, ErrorResultContext = errorContext };
            _logHandler.WriteException(exception, typeof(T).Name, CreateCommonStringProps(errorContext));
            return Task.CompletedTask;
        }

        public StringProps CreateCommonStringProps(ErrorResultContext errorContext)
        {
            return new StringProps()
                .Add("Method", errorContext?.Method.ToString())
                .Add("URI", errorContext?.Uri)
                .Add("HttpStatusCode", errorContext?.HttpStatusCode)
                .Add("Error", errorContext?.Result?.Error);
        }
    }
}

/*
 * Declares a generic async error handler for constructible ApiExceptionBase types, plus a builder
 * of common string properties from an error context.
 */
using System.Threading.Tasks;
using Formula.Services.Log.Models;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;

namespace Formula.Services.Platform.Common
{
    public interface IApiErrorHandler
    {
        Task HandleAsync<T>(ErrorResultContext errorContext) where T : ApiExceptionBase, new();
        StringProps CreateCommonStringProps(ErrorResultContext errorContext);
    }
}

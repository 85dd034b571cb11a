/*
 * Contract for handling an ErrorResultContext asynchronously; DefaultNPErrorHandler implements it
 * by doing nothing.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Common
{
    public interface INPErrorHandler
    {
        Task HandleAsync(ErrorResultContext errorContext);
    }
}

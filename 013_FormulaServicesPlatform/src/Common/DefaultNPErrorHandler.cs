/*
 * Implements INPErrorHandler as a no-op: HandleAsync ignores the context and returns an already
 * completed task.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Data;

namespace Formula.Services.Platform.Common
{
    public class DefaultNPErrorHandler : INPErrorHandler
    {
        public Task HandleAsync(ErrorResultContext errorContext)
        {
            return Task.CompletedTask;
        }
    }
}

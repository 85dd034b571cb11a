/*
 * No-op IPurpleOnApiService: SendMultiAccountsAsync is virtual and returns a completed task,
 * sending nothing unless overridden.
 */
using System.Threading.Tasks;
using Formula.Services.Platform.Data.PurpleOn;

namespace Formula.Services.Platform.Services
{
    public class DefaultPurpleOnApiService : IPurpleOnApiService
    {
        public virtual Task SendMultiAccountsAsync(MultiPlayAccount accounts)
        {
            return Task.CompletedTask;
        }
    }
}

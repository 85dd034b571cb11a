/*
 * Exposes a single async bool query, GetUsedAsync, the same shape as IFidoService.
 */
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public interface IOtpAuthService
    {
        Task<bool> GetUsedAsync();
    }
}

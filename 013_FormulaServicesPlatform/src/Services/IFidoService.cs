/*
 * Exposes a single async bool query, GetUsedAsync, the same shape as IOtpAuthService.
 */
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public interface IFidoService
    {
        Task<bool> GetUsedAsync();
    }
}

/*
 * Saves, deletes and reads the sign-in session kept for a restart.
 */
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface IRestartSignInInfoService
    {
        Task<bool> SaveAsync();
        Task DeleteAsync();
        Task<PurpleSignInSession> GetAsync();
    }
}

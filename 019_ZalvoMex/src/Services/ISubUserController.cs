/*
 * Populates and clears sub users, and registers its events.
 */
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface ISubUserController
    {
        Task PopulateAsync();
        void Clear();
        void RegisterEvent();
    }
}

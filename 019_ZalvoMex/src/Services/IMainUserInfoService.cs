/*
 * An IUserInfoService that can also delete one user by user id.
 */
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface IMainUserInfoService : IUserInfoService
    {
        Task DeleteOneAsync(string userId);
    }
}

/*
 * An IUserInfoService for sub users that also adds or updates, lists and deletes GameUserInfo
 * records. It can also mark a game id as registered or not for a UserInfo.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface ISubUserInfoService : IUserInfoService
    {
        Task AddOrUpdateGameUserInfoAsync(GameUserInfo gameUserInfo);

        Task<IEnumerable<GameUserInfo>> GetGameUserInfosAsync();

        Task DeleteGameUserInfoAsync(GameUserInfo gameUserInfo);

        void UpdateRegisteredGame(UserInfo userInfo, string gameId, bool isEnabled);
    }
}

/*
 * Storage contract for user records: generic keyed lists and objects, plus each user's session
 * secret kept apart from those lists. UserInfoRepository backs it with the file storage service,
 * and the user info services keep their lists under fixed keys through it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface IUserInfoRepository
    {
        Task<IList<T>> GetAllAsync<T>();
        Task<IList<T>> GetAllAsync<T>(string key);
        Task AddOrUpdateAsync<T>(string key, T target) where T : class;
        Task DeleteAsync(string key);
        Task<TValue> GetOneOrDefaultValueAsync<TValue>(string key, Func<TValue> defaultValueFunc);

        Task AddOrUpdateSessionSecretAsync(Models.UserInfo userInfo, Models.UserSession userSession);
        Task DeleteSessionSecretAsync(Models.UserInfo userInfo);
        Task<Models.UserSession> GetSessionSecretAsync(Models.UserInfo userInfo);
    }
}

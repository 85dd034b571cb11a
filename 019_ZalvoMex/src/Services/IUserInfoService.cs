/*
 * Contract for a cached list of users with their session secrets. MainUserInfoService and
 * SubUserInfoService keep separate lists under separate keys. Cleanup drops the cache so the next
 * GetAllAsync reloads from storage.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface IUserInfoService
    {
        Task<IList<UserInfo>> GetAllAsync();
        Task<UserInfo> GetOneAsync(Func<UserInfo, bool> filter);
        Task AddOrUpdateAsync(UserInfo userInfo, UserSession currentSession);
        Task DeleteOneAsync(UserInfo userInfo);
        Task DeleteAllAsync();

        Task<UserSession> GetSessionSecretAsync(UserInfo userInfo);
        Task DeleteSessionSecretAsync(UserInfo userInfo);
        
        void Cleanup();
    }
}

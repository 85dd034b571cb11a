/*
 * Keeps the main users in one list stored under the MainUserInfos key. The list is cached in
 * memory after the first read and capped at a count given at construction. Each change edits the
 * cached list and writes the whole list back. Session secrets are stored per user alongside it and
 * removed with the user. Cleanup only drops the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public class MainUserInfoService : UserInfoService, IMainUserInfoService
    {
        private readonly int _maxUserCount;
        private IList<UserInfo> _allUserInfo;
        private const string UserInfosKey = "MainUserInfos";

        public MainUserInfoService(UserInfoRepository userRepository, ILogHandler logHandler, int maxUserCount) : base(userRepository, logHandler)
        {
            _maxUserCount = maxUserCount;
        }

        public override async Task<IList<UserInfo>> GetAllAsync()
        {
            // The first call loads and caches; later calls return the same list object, so the
            // edits below change the cache directly.
            return _allUserInfo ?? (_allUserInfo = await _userRepository.GetAllAsync<UserInfo>(UserInfosKey));
        }

        public override async Task<UserInfo> GetOneAsync(Func<UserInfo, bool> filter)
        {
            return (await GetAllAsync()).FirstOrDefault(filter);
        }

        /// <summary>
        /// Over the cap, the earliest added users go, with their session secrets.
        /// </summary>
        public override async Task AddOrUpdateAsync(UserInfo userInfo, UserSession currentSession)
        {
            var all = await GetAllAsync();
            // IndexOf uses UserInfo's equality, so adding an equal user replaces it in place and
            // keeps its position.
            var index = all.IndexOf(userInfo);
            if (index >= 0)
                all[index] = userInfo;
            else
                all.Add(userInfo);
            // Example: with a cap of 3 and users A, B, C, adding D gives A, B, C, D, so A's secret
            // is deleted and A dropped, leaving B, C, D. Replacing an existing user keeps the
            // count unchanged.
            while (all.Count > _maxUserCount)
            {
                await _userRepository.DeleteSessionSecretAsync(all[0]);
                all.RemoveAt(0);
            }
            await _userRepository.AddOrUpdateAsync(UserInfosKey, all);
            // A null session leaves any stored secret for the user as it was.
            if (currentSession != null)
                await _userRepository.AddOrUpdateSessionSecretAsync(userInfo, currentSession);
        }

        public override async Task DeleteOneAsync(UserInfo userInfo)
        {
            var all = await GetAllAsync();
            all.Remove(userInfo);
            await _userRepository.AddOrUpdateAsync(UserInfosKey, all);
            // The secret is deleted after the shortened list is saved, even if the user was not in
            // it.
            await _userRepository.DeleteSessionSecretAsync(userInfo);
        }

        public async Task DeleteOneAsync(string userId)
        {
            var userInfo = await GetOneAsync(x => x.UserId == userId);
            if (userInfo != null)
                await DeleteOneAsync(userInfo);
        }

        public override async Task DeleteAllAsync()
        {
            foreach (var userInfo in await GetAllAsync())
                await _userRepository.DeleteSessionSecretAsync(userInfo);
            await _userRepository.DeleteAsync(UserInfosKey);
            // The cache becomes an empty list, not null, so later reads do not go back to the
            // deleted key.
            _allUserInfo = new List<UserInfo>();
        }

        public override void Cleanup()
        {
            _allUserInfo = null;
        }
    }
}

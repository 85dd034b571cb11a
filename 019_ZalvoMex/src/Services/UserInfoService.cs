/*
 * Base for the main and sub user info services. Session-secret calls go straight to the
 * repository. Each subclass implements list handling and caching through the abstract members.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public abstract class UserInfoService : IUserInfoService
    {
        /// <summary>
        /// Protected so subclasses read and write their own keyed lists through it.
        /// </summary>
        protected readonly UserInfoRepository _userRepository;
        private readonly ILogHandler _logHandler;

        protected UserInfoService(UserInfoRepository userRepository, ILogHandler logHandler)
        {
            _userRepository = userRepository;
            _logHandler = logHandler;
        }

        public Task<UserSession> GetSessionSecretAsync(UserInfo userInfo)
        {
            return _userRepository.GetSessionSecretAsync(userInfo);
        }

        public Task DeleteSessionSecretAsync(UserInfo userInfo)
        {
            return _userRepository.DeleteSessionSecretAsync(userInfo);
        }

        public abstract Task<IList<UserInfo>> GetAllAsync();
        public abstract Task<UserInfo> GetOneAsync(Func<UserInfo, bool> filter);
        public abstract Task AddOrUpdateAsync(UserInfo userInfo, UserSession currentSession);
        public abstract Task DeleteOneAsync(UserInfo userInfo);
        public abstract Task DeleteAllAsync();

        /// <summary>
        /// Subclasses use Cleanup to drop their cached list so the next read goes to storage.
        /// </summary>
        public abstract void Cleanup();
    }
}

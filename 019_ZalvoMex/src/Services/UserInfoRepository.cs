/*
 * Adapts the user storage contract to the file storage service. Keyed objects and lists go to its
 * object store. Session secrets go to its sign-in data store under the user id, as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Infrastructure.Logging;
using Formula.Services.Log.Handlers;
using Formula.Storage;

using ZalvoMex.Models;
using Newtonsoft.Json;

namespace ZalvoMex.Services
{
    public class UserInfoRepository : IUserInfoRepository
    {
        private readonly ILogHandler _logHandler;
        private readonly IFileStorageService _storageService;

        public UserInfoRepository(ILogHandler logHandler, IFileStorageService storageService)
        {
            _logHandler = logHandler;
            _storageService = storageService;
        }

        public async Task<IList<T>> GetAllAsync<T>()
        {
            // Every stored object of type T, copied into a list.
            return (await _storageService.GetAllObjectsAsync<T>()).ToList();
        }

        public Task<IList<T>> GetAllAsync<T>(string key)
        {
            // A missing key gives a new empty list, so callers can add to the result and save it.
            return _storageService.GetObjectOrDefaultValueAsync<IList<T>>(key, () => new List<T>());
        }

        public async Task AddOrUpdateAsync<T>(string key, T target) where T : class
        {
            await _storageService.AddOrUpdateObjectAsync(key, target);
        }

        public async Task DeleteAsync(string key)
        {
            await _storageService.DeleteObjectAsync(key);
        }

        public Task<TValue> GetOneOrDefaultValueAsync<TValue>(string key, Func<TValue> defaultValueFunc)
        {
            return _storageService.GetObjectOrDefaultValueAsync(key, defaultValueFunc);
        }

        /// <summary>
        /// The session secret is kept in the secure store under the user id.
        /// </summary>
        public async Task AddOrUpdateSessionSecretAsync(UserInfo userInfo, UserSession userSession)
        {
            // GetSessionSecretAsync reads this JSON back from the stored login data's Password
            // field.
            await _storageService.SaveSignInDataAsync(userInfo.UserId, JsonConvert.SerializeObject(userSession));
        }

        public async Task DeleteSessionSecretAsync(UserInfo userInfo)
        {
            await _storageService.DeleteSignInDataAsync(userInfo.UserId);
        }

        /// <summary>
        /// Null when no secret is stored for the user.
        /// </summary>
        public async Task<UserSession> GetSessionSecretAsync(UserInfo userInfo)
        {
            try
            {
                var loginInfo = await _storageService.GetSignInDataAsync(userInfo.UserId);
                // Text that is not valid JSON makes the deserialiser throw; only a missing entry
                // becomes null.
                return JsonConvert.DeserializeObject<UserSession>(loginInfo.Password);
            }
            catch (KeyNotFoundException)
            {
                // The storage signals an unknown user id with KeyNotFoundException, which this
                // turns into null.
                return null;
            }
        }
    }
}

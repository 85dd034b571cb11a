/*
 * Stores the sub users under SubUserInfos the same way MainUserInfoService stores main users, but
 * with no cap. It also keeps GameUserInfo records under GameUserInfos, read from storage on every
 * call rather than cached. Every write saves the whole list. UpdateRegisteredGame edits a user's
 * registered games and saves the user without waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public class SubUserInfoService : UserInfoService, ISubUserInfoService
    {
        private const string SubUserInfosKey = "SubUserInfos";
        private const string GameUserInfosKey = "GameUserInfos";
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Cache of the sub user list; null means the next GetAllAsync reloads it.
        /// </summary>
        private IList<UserInfo> _multiAccounts;

        public SubUserInfoService(UserInfoRepository userRepository, ILogHandler logHandler) : base(userRepository, logHandler)
        {
            _logHandler = logHandler;
        }

        public override async Task<IList<UserInfo>> GetAllAsync()
        {
            // The cached list is the same object later edits change in place.
            return _multiAccounts ?? (_multiAccounts = await _userRepository.GetAllAsync<UserInfo>(SubUserInfosKey));
        }

        public override async Task<UserInfo> GetOneAsync(Func<UserInfo, bool> filter)
        {
            return (await GetAllAsync()).FirstOrDefault(filter);
        }

        public override async Task AddOrUpdateAsync(UserInfo userInfo, UserSession currentSession)
        {
            var all = await GetAllAsync();
            // An equal user is replaced in place, and a new one goes to the end with no limit on
            // the count.
            var index = all.IndexOf(userInfo);
            if (index >= 0)
                all[index] = userInfo;
            else
                all.Add(userInfo);
            await _userRepository.AddOrUpdateAsync(SubUserInfosKey, all);
            if (currentSession != null)
                await _userRepository.AddOrUpdateSessionSecretAsync(userInfo, currentSession);
        }

        public override async Task DeleteOneAsync(UserInfo userInfo)
        {
            var all = await GetAllAsync();
            all.Remove(userInfo);
            await _userRepository.AddOrUpdateAsync(SubUserInfosKey, all);
            // The secret is deleted even when the user was not in the list.
            await _userRepository.DeleteSessionSecretAsync(userInfo);
        }

        public override async Task DeleteAllAsync()
        {
            foreach (var userInfo in await GetAllAsync())
                await _userRepository.DeleteSessionSecretAsync(userInfo);
            await _userRepository.DeleteAsync(SubUserInfosKey);
            // An empty list rather than null, so the deleted key is not read again.
            _multiAccounts = new List<UserInfo>();
        }

        public override void Cleanup()
        {
            _multiAccounts = null;
        }

        public async Task AddOrUpdateGameUserInfoAsync(GameUserInfo gameUserInfo)
        {
            // Loaded fresh from storage on each call, then saved back whole.
            var all = await _userRepository.GetAllAsync<GameUserInfo>(GameUserInfosKey);
            // GameUserInfo's equality decides which record is replaced.
            var index = all.IndexOf(gameUserInfo);
            if (index >= 0)
                all[index] = gameUserInfo;
            else
                all.Add(gameUserInfo);
            await _userRepository.AddOrUpdateAsync(GameUserInfosKey, all);
        }

        public async Task<IEnumerable<GameUserInfo>> GetGameUserInfosAsync()
        {
            return await _userRepository.GetAllAsync<GameUserInfo>(GameUserInfosKey);
        }

        public async Task DeleteGameUserInfoAsync(GameUserInfo gameUserInfo)
        {
            var all = await _userRepository.GetAllAsync<GameUserInfo>(GameUserInfosKey);
            all.Remove(gameUserInfo);
            await _userRepository.AddOrUpdateAsync(GameUserInfosKey, all);
        }

        /// <summary>
        /// Adds the game to the user's registered games, or takes it out, and stores the user.
        /// </summary>
        public void UpdateRegisteredGame(UserInfo userInfo, string gameId, bool isEnabled)
        {
            // Every entry with this game id is removed first, so enabling twice still leaves one
            // entry. For example, games [b, a] with b enabled give [a, b]; with b disabled they
            // give [a].
            var others = userInfo.RegisteredGameList.Where(x => x.RegisteredGameId != gameId);
            // RegisteredGameList gets a new list; the old one is not edited.
            userInfo.RegisteredGameList = (isEnabled ? others.Append(new RegisteredGameInfo(gameId)) : others).ToList();
            // Not awaited: the save runs in the background and only a failure is logged.
            AddOrUpdateAsync(userInfo, null).ContinueWith(t => _logHandler.WriteException(t.Exception, nameof(UpdateRegisteredGame)), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}

using System;
using System.Text.Json;
using System.Threading.Tasks;

using Formula.Domain;
using Formula.Services.Log.Handlers;

using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Keeps the sign-in session so it survives a restart.
    /// </summary>
    public class RestartSignInInfoService : IRestartSignInInfoService
    {
        /// <summary>
        /// Storage key for the saved session; changing it loses sessions already saved.
        /// </summary>
        private const string Key = "PurpleSignInSession";
        private readonly ILogHandler _logHandler;
        private readonly UserInfoRepository _userInfoRepository;

        public RestartSignInInfoService(ILogHandler logHandler, UserInfoRepository userInfoRepository)
        {
            _logHandler = logHandler;
            _userInfoRepository = userInfoRepository;
        }

        /// <summary>
        /// Nothing in the program calls this, and no service holds the signed-in session to save:
        /// it is left unsupported.
        /// </summary>
        public Task<bool> SaveAsync() => throw new NotSupportedException();

        public Task DeleteAsync() => _userInfoRepository.DeleteAsync(Key);

        /// <summary>
        /// The saved session, or null when none was saved.
        /// </summary>
        public Task<PurpleSignInSession> GetAsync() => _userInfoRepository.GetOneOrDefaultValueAsync<PurpleSignInSession>(Key, () => null);
    }
}

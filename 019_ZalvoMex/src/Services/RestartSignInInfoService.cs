using System;
using System.Text.Json;
using System.Threading.Tasks;

using Formula.Domain;
using Formula.Services.Log.Handlers;

using Formula.Services.Platform.Exceptions;
using Splat;
using ZalvoMex.Models;
using ZalvoMex.Services.SignIn;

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
        /// Keeps the signed-in main user with a token the CLI gate issues now, for the sign-in after
        /// the restart; false when no one is signed in or the gate issues no token.
        /// </summary>
        public async Task<bool> SaveAsync()
        {
            var mainUser = Locator.Current.GetService<MainSignInService>()?.MainUser;
            if (mainUser == null)
            {
                return false;
            }

            try
            {
                var token = await Locator.Current.GetService<ISignInProvider>().GetTokenFromCliGateAsync().ConfigureAwait(false);
                await _userInfoRepository.AddOrUpdateAsync(Key, new PurpleSignInSession(mainUser.Info, token)).ConfigureAwait(false);
                return true;
            }
            catch (TokenContentNullException e)
            {
                _logHandler.WriteException(e, nameof(RestartSignInInfoService));
                return false;
            }
        }

        public Task DeleteAsync() => _userInfoRepository.DeleteAsync(Key);

        /// <summary>
        /// The saved session, or null when none was saved.
        /// </summary>
        public Task<PurpleSignInSession> GetAsync() => _userInfoRepository.GetOneOrDefaultValueAsync<PurpleSignInSession>(Key, () => null);
    }
}

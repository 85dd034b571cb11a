using System.Text.Json;

using Formula.Domain;
using Formula.Services.Log.Handlers;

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
    }
}

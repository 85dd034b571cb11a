/*
 * Ends a user's sign-in. SignOutAsync logs out of the CLI gate and then clears the API gate's user
 * id and session, while Reset clears only the API gate side. The work is synchronous, and the
 * returned task is already complete.
 */
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Extensions;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 인증 서비스
    /// </summary>
    public class AuthenticateService : IAuthenticateService
    {
        private readonly ApiGate _apiGate;
        private readonly CliGate _cliGate;

        public AuthenticateService(ApiGate apiGate, CliGate cliGate)
        {
            _apiGate = apiGate;
            _cliGate = cliGate;
        }

        public Task SignOutAsync()
        {
            _cliGate.Logout();
            Reset();
            return Task.CompletedTask;
        }

        public void Reset()
        {
            _apiGate.UserId = null;
            _apiGate.Session = null;
        }
    }
}

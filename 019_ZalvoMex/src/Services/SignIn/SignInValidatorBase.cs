/*
 * Base for checks after login. Subclasses implement PostValidateAsync, which the sign-in services
 * call with the login and the API gate, and a confirmation step for starting with a global
 * account.
 */
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using Formula.View.Core;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 토큰 체크 추상 클래스
    /// </summary>
    public abstract class SignInValidatorBase : ISignInValidator
    {
        private readonly ILogHandler _logHandler;
        private readonly INavigateService _navigateService;
        public abstract Task<SignInValidationResult> PostValidateAsync(LoginResult loginResult, ApiGate apiGate);
        protected abstract Task<bool> ConfirmGlobalAccountStartAsync(LoginResult loginResult);
    }
}

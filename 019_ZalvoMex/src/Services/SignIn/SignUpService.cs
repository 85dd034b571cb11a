/*
 * Creates an account by showing the sign-up web view for the given session code and returning that
 * view's result. Cancel goes to the same controller, so it ends the sign-up that view is showing.
 */
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 계정 생성 서비스
    /// </summary>
    public class SignUpService : ISignUpService
    {
        private readonly ILogHandler _logHandler;
        private readonly SignUpWebViewController _signUpWebViewController;

        public SignUpService(ILogHandler logHandler, SignUpWebViewController signUpWebViewController)
        {
            _logHandler = logHandler;
            _signUpWebViewController = signUpWebViewController;
        }

        public Task<SignUpResult> SignUpAsync(string signUpSession) => _signUpWebViewController.ShowAsync(signUpSession);

        public void Cancel() => _signUpWebViewController.Cancel();
    }
}

using System;
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;
using LoginContent = Formula.Services.Platform.Data.Login.LoginContent;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 태스크 로그인 처리 클래스
    /// </summary>
    public class SignInProvider : ISignInProvider
    {
        /// <summary>
        /// Api gate and Cli gate each issue tokens and take sign-ins on their own. The caller
        /// chooses which gate to use.
        /// </summary>
        private readonly ApiGate _apiGate;
        private readonly CliGate _cliGate;
        private readonly ILogHandler _logHandler;

        // No library names the API gate's session sign-in address: this is the program's own, in
        // the form of 013's API services, to be set to the real platform's.
        private const string SessionSignInUri = "/purple/v1.0/auth/session";

        public SignInProvider(ApiGate apiGate, CliGate cliGate, ILogHandler logHandler)
        {
            _apiGate = apiGate;
            _cliGate = cliGate;
            _logHandler = logHandler;
        }

        public async Task<string> GetTokenFromCliGateAsync()
        {
            var token = await _cliGate.RequestTokenAsync(_cliGate.AppId).ConfigureAwait(false);
            if (string.IsNullOrEmpty(token))
                throw new TokenContentNullException();
            return token;
        }

        /// <summary>
        /// The CLI gate's login answer: its login on success, else its error.
        /// </summary>
        public async Task<SignInResult> SignInToCliGateAsync(string token, string providerCode = "np")
        {
            var validateResult = await _cliGate.TokenLoginAsync(token, providerCode).ConfigureAwait(false);
            if (validateResult.ValidateResultStatus != ValidateResultStatus.SUCCESS || validateResult.LoginResult == null)
            {
                _logHandler.WriteLog($"[SignInProvider] Cli gate sign-in failed: {validateResult.ErrorResult?.Error}");
                return new SignInResult(validateResult.ErrorResult);
            }
            return new SignInResult(validateResult.LoginResult);
        }

        // No library names an API-gate token sign-in address: unsupported.
        public Task<string> GetTokenFromApiGateAsync() => throw new NotSupportedException();

        public Task<SignInResult> SignInToApiGateAsync(string token) => throw new NotSupportedException();

        /// <summary>
        /// The saved session of a user is taken back by the API gate, which answers with the login
        /// (and its renewed session), or its error.
        /// </summary>
        public async Task<SessionSecretSignInResult> SignInToApiGateAsync(string userId, UserSession userSession)
        {
            try
            {
                var loginResult = await _apiGate.PostAsync<LoginResult>(SessionSignInUri, new { user_id = userId, session = userSession.SessionId }).ConfigureAwait(false);
                return new SessionSecretSignInResult(loginResult, new UserSession(loginResult.UserId, loginResult.Session));
            }
            catch (ApiExceptionBase e)
            {
                _logHandler.WriteLog($"[SignInProvider] Api gate session sign-in failed: {e.Result?.Error}");
                return new SessionSecretSignInResult(e.Result ?? new AppErrorResult { Text = e.Message });
            }
        }

        /// <summary>
        /// Drops the CLI gate's connection, so a login in progress gets no answer.
        /// </summary>
        public void CancelSignIn() => _cliGate.Logout();
    }
}

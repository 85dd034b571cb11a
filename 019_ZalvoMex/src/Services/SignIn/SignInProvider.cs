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
using Newtonsoft.Json.Linq;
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
        // Nor its token address (a token for the signed-in session, for the CLI gate's sign-in):
        // the program's own too, answered with the token under 013's name for it, "authn_token".
        private const string TokenUri = "/purple/v1.0/auth/token";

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

        /// <summary>
        /// A token for the CLI gate's app, from the API gate's signed-in session.
        /// </summary>
        public async Task<string> GetTokenFromApiGateAsync()
        {
            var result = await _apiGate.PostAsync<JObject>(TokenUri, new { app_id = _cliGate.AppId }).ConfigureAwait(false);
            var token = (string)result?["authn_token"];
            if (string.IsNullOrEmpty(token))
                throw new TokenContentNullException();
            return token;
        }

        // No library names an API-gate token sign-in address: unsupported.
        public Task<SignInResult> SignInToApiGateAsync(string token) => throw new NotSupportedException();

        /// <summary>
        /// The saved session of a user is taken back by the API gate, which answers with the login
        /// (and its renewed session, left on the gate), or its error.
        /// </summary>
        public async Task<SessionSecretSignInResult> SignInToApiGateAsync(string userId, UserSession userSession)
        {
            try
            {
                var loginResult = await _apiGate.PostAsync<LoginResult>(SessionSignInUri, new { user_id = userId, session = userSession.SessionId }).ConfigureAwait(false);
                _apiGate.UserId = loginResult.UserId;
                _apiGate.Session = loginResult.Session;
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

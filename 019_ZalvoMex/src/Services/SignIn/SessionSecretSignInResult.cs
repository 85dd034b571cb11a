/*
 * A sign-in result that also carries the renewed user session. The error constructor leaves
 * UserSession null, and MainSignInService then falls back to the client's API-gate session.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 세션 기반의 로그인 결과를 담는 클래스
    /// </summary>
    public class SessionSecretSignInResult : SignInResult
    {
        private UserSession _userSession;

        public SessionSecretSignInResult(Formula.Services.Platform.Data.Login.LoginResult loginResult, UserSession userSession) : base(loginResult)
        {
            _userSession = userSession;
        }

        public SessionSecretSignInResult(Formula.Services.Platform.Data.IErrorResult errorResult) : base(errorResult)
        {
        }

        public UserSession UserSession => _userSession;
    }
}

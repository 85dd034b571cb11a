/*
 * Result of a sign-in, holding the login, a canceled flag, and any error through the API result
 * base.
 */
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using ZalvoMex.PolicyValidator;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 결과
    /// </summary>
    public class SignInResult : ApiResultBase, ISignResult
    {
        private readonly LoginResult _loginResult;
        private bool _isCanceled;
        private readonly string _errorMessage;

        public SignInResult()
        {
        }

        public SignInResult(LoginResult loginResult, bool isCanceled = false)
        {
            _loginResult = loginResult;
            _isCanceled = isCanceled;
        }

        /// <summary>
        /// A failed sign-in, carrying the gate's error.
        /// </summary>
        public SignInResult(IErrorResult errorResult) : base(errorResult)
        {
        }

        public bool IsCanceled => _isCanceled;

        public LoginResult LoginResult => _loginResult;

        /// <summary>
        /// Success needs a login and no cancel. The error constructor leaves the login null, so its
        /// result is never a success, while SignInResult(null, true) is a cancel rather than a
        /// failure.
        /// </summary>
        public bool IsSuccess => _loginResult != null && !_isCanceled;
    }
}

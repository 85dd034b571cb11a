using Formula.Services.Platform.Data;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 웹서비스에서 로그인 결과를 담을 클래스
    /// </summary>
    public class LoginWebSignInResult : ISignResult
    {
        /// <summary>
        /// Values taken from the web login response; _errorCode and _errorMessage matter only when
        /// the sign-in failed.
        /// </summary>
        private readonly string _result;
        private readonly int _errorCode;
        private readonly string _errorMessage;

        public LoginWebSignInResult(string result, int errorCode = 0, string errorMessage = null)
        {
            _result = result;
            _errorCode = errorCode;
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// The login token the page hands back.
        /// </summary>
        public string Result => _result;

        /// <summary>
        /// A result with no login token signs no one in, even with no error code.
        /// </summary>
        public bool IsSuccess => _errorCode == 0 && !string.IsNullOrEmpty(_result);

        public string ErrorMessage => _errorMessage;

        public int Error => _errorCode;
    }
}

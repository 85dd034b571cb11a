/*
 * Sign-up result that counts as success only when a user id is present, with an error code and
 * message.
 */
using Formula.Services.Platform.Data;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 계정 생성에 대한 결과를 담는 클래스
    /// </summary>
    public class SignUpResult : ISignResult
    {
        private readonly string _userId;
        private readonly string _errorMessage;
        private readonly int _errorCode;

        public bool IsSuccess => !string.IsNullOrEmpty(_userId);

        public string ErrorMessage => _errorMessage;

        public int Error => _errorCode;
    }
}

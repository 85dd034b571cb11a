using System.Threading.Tasks;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 계정 생성 서비스
    /// </summary>
    public interface ISignUpService
    {
        /// <summary>
        /// 신규 계정 생성
        /// </summary>
        /// <param name="signUpSession">계정 생성 요청 코드</param>
        /// <returns>계정 생성 결과</returns>
        Task<SignUpResult> SignUpAsync(string signUpSession);

        /// <summary>
        /// 계정 생성 요청 취소
        /// </summary>
        void Cancel();
    }
}

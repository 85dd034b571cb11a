using System.Threading.Tasks;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 스텝
    /// </summary>
    public interface ISignInStep
    {
        /// <summary>
        /// 스텝 진행
        /// </summary>
        /// <returns>로그인 결과</returns>
        Task<SignInResult> ExecuteAsync();
    }
}

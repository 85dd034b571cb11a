using System.Threading.Tasks;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 후 유효성 체크
    /// </summary>
    public interface ISignInValidator
    {
        /// <summary>
        /// 토큰 체크
        /// </summary>
        /// <param name="loginResult">로그인 결과</param>
        /// <param name="apiGate">Api 게이트</param>
        /// <returns>토큰 체크 결과</returns>
        Task<SignInValidationResult> PostValidateAsync(LoginResult loginResult, ApiGate apiGate);
    }
}

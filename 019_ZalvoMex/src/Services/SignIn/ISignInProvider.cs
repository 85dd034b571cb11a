using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Exceptions;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 사인인 프로바이더
    /// </summary>
    public interface ISignInProvider
    {
        /// <summary>
        /// Cli 게이트에서 토큰을 얻어오고 로그인 요청을 비동기로 처리할 수 있는(서비스 초기화 과정에서) 메소드
        /// </summary>
        /// <returns>토큰</returns>
        /// <exception cref="TokenContentNullException">토큰의 컨텐츠가 NULL 일 경우 예외</exception>
        Task<string> GetTokenFromCliGateAsync();

        /// <summary>
        /// Api 게이트에서 토큰을 얻어오고 로그인 요청을 비동기로 처리할 수 있는(서비스 초기화 과정에서) 메소드
        /// </summary>
        /// <returns>토큰</returns>
        /// <exception cref="TokenContentNullException">토큰의 컨텐츠가 NULL 일 경우 예외</exception>
        Task<string> GetTokenFromApiGateAsync();

        /// <summary>
        /// Cli 게이트를 이용한 토큰 기반 로그인
        /// </summary>
        /// <param name="token">인증 토큰</param>
        /// <param name="providerCode">게정 타입</param>
        /// <returns>로그인 결과</returns>
        Task<SignInResult> SignInToCliGateAsync(string token, string providerCode = "np");

        /// <summary>
        /// Api 게이트를 이용한 토큰 기반 로그인
        /// </summary>
        /// <param name="token">인증 토큰</param>
        /// <returns>로그인 결과</returns>
        Task<SignInResult> SignInToApiGateAsync(string token);

        /// <summary>
        /// Api 게이트를 이용한 세션 로그인
        /// </summary>
        /// <param name="userId">유저 ID</param>
        /// <param name="userSession">유저 세션</param>
        /// <returns>로그인 결과</returns>
        Task<SessionSecretSignInResult> SignInToApiGateAsync(string userId, UserSession userSession);

        /// <summary>
        /// 로그인 취소
        /// </summary>
        void CancelSignIn();
    }
}

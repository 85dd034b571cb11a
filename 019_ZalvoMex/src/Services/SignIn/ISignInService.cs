using System.Threading.Tasks;
using Formula.Domain;
using ZalvoMex.Models;
using TokenSignInInfo = ZalvoMex.Models.TokenSignInInfo;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 사인인 서비스
    /// </summary>
    public interface ISignInService
    {
        /// <summary>
        /// 토큰 기반의 자동 로그인 처리
        /// </summary>
        /// <param name="tokenSignInInfo">토큰 사인인 정보</param>
        /// <param name="isStaySignedIn">로그인 상태 유지 여부</param>
        /// <returns>로그인 결과</returns>
        Task<SignInResult> SignInAsync(TokenSignInInfo tokenSignInInfo, bool isStaySignedIn);

        /// <summary>
        /// 세션 기반의 자동 로그인 처리
        /// </summary>
        /// <param name="userInfo">유저 정보</param>
        /// <returns>로그인 결과</returns>
        Task<SignInResult> SignInAsync(UserInfo userInfo);

        /// <summary>
        /// 오토 CBT용 프로그램 로그인 처리
        /// </summary>
        /// <param name="accountType">로그인 계정 정보</param>
        /// <param name="isStaySignedIn">로그인 상태 유지 여부</param>
        /// <returns>로그인 결과</returns>
        Task<SignInResult> SignInAsync(AccountType accountType, bool isStaySignedIn);

        /// <summary>
        /// 로그인 웹뷰 닫기
        /// </summary>
        void CloseLogInWebView();
    }
}

using ZalvoMex.Models;
using Formula.Services.Platform.Data.Login;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 유저 정보 팩토리
    /// </summary>
    public interface IUserInfoFactory
    {
        /// <summary>
        /// 유저 정보 생성
        /// </summary>
        /// <param name="loginResult">로그인 결과</param>
        /// <param name="parentGuid">부모 식별자</param>
        /// <param name="isStaySignedIn">로그인 상태 유지 여부</param>
        /// <returns>유저 정보</returns>
        UserInfo Create(LoginResult loginResult, string parentGuid = null, bool isStaySignedIn = false);
    }
}

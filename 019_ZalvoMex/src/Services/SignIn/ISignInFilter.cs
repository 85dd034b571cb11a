using System.Collections.Generic;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 사인인 필터
    /// </summary>
    public interface ISignInFilter
    {
        /// <summary>
        /// 필터링 처리
        /// </summary>
        /// <param name="userInfos">유저 정보 목록</param>
        /// <returns>필터링된 유저 정보 목록</returns>
        IEnumerable<UserInfo> Filter(IEnumerable<UserInfo> userInfos);
    }
}

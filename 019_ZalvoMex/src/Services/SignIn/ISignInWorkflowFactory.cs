using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 팩토리 인터페이스
    /// </summary>
    public interface ISignInWorkflowFactory
    {
        /// <summary>
        /// 생성
        /// </summary>
        /// <typeparam name="T">로그인 정보 타입</typeparam>
        /// <param name="signInInfo">로그인 정보</param>
        /// <param name="signInProvider">로그인 프로바이더</param>
        /// <param name="userInfoService">유저 정보 서비스</param>
        /// <returns>로그인 Workflow (로그인 절차가 진행하는 일정)</returns>
        SignInWorkflowBase<T> Create<T>(T signInInfo, ISignInProvider signInProvider, IUserInfoService userInfoService) where T : ISignInInfo;
    }
}

using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 세션 정보가 없을 경우, 리스타트 정보로 토큰 기반의 로그인을 처리하는 클래스
    /// </summary>
    public class RestartSignInStep : SignInStepBase
    {
        /// <summary>
        /// Gives the token that was saved before the restart; if there is none, this step cannot
        /// sign in.
        /// </summary>
        private readonly IRestartSignInInfoService _restartSignInInfoService;
    }
}

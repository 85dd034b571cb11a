using System.Threading.Tasks;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 인증 서비스
    /// </summary>
    public interface IAuthenticateService
    {
        /// <summary>
        /// 로그아웃 (비동기)
        /// </summary>
        /// <returns>비동기 처리를 할 수 있는 Task</returns>
        Task SignOutAsync();
        /// <summary>
        /// Clears local sign-in state and does not contact the server.
        /// </summary>
        void Reset();
    }
}

/*
 * Signs in once with a token kept for a restart. It reads the kept session, deletes it, then runs
 * a token sign-in through the main sign-in service that keeps the session. With no kept token the
 * step ends canceled.
 */
using System.Threading.Tasks;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using TokenSignInInfo = ZalvoMex.Models.TokenSignInInfo;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 세션 정보가 없을 경우, 리스타트 정보로 토큰 기반의 로그인을 처리하는 클래스
    /// </summary>
    public class RestartSignInStep : SignInStepBase
    {
        private readonly IRestartSignInInfoService _restartSignInInfoService;

        public RestartSignInStep(IPurpleOnService purpleOnService, MainSignInService mainSignInService, ILogHandler logHandler,
            IRestartSignInInfoService restartSignInInfoService) : base(purpleOnService, mainSignInService, logHandler)
        {
            _restartSignInInfoService = restartSignInInfoService;
        }

        /// <summary>
        /// The kept token is used once: it is deleted before the sign-in.
        /// </summary>
        protected override async Task<SignInResult> SignInProcessAsync()
        {
            var signInSession = await _restartSignInInfoService.GetAsync().ConfigureAwait(false);
            if (string.IsNullOrEmpty(signInSession?.Token))
            {
                // A null login with canceled set gives IsSuccess false and IsCanceled true, so
                // SignInStepBase logs no failure.
                return new SignInResult(null, true);
            }

            // Deleted before signing in, so a failed sign-in cannot be retried with the same
            // token.
            await _restartSignInInfoService.DeleteAsync().ConfigureAwait(false);
            // A kept session with no user info passes a null user id to the token sign-in.
            return await MainSignInService.SignInAsync(new TokenSignInInfo(signInSession.UserInfo?.UserId, signInSession.Token, SignInType.PurpleSignInSession), true)
                .ConfigureAwait(false);
        }
    }
}

using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    ///<summary>
    /// 유저 정보 (토큰, 식별자...) 로그인 절차가 진행하는 일정
    /// 1) 이 일정을 취소하여 로그인을 취소할 수 있습니다.
    /// 2) 로그인에 이뤄지는 일정이 중간에 취소될 수 있기 때문에 정상적인 로그인에 대한 결과를 보여줍니다.(정상, 에러, 취소)
    ///</summary>
    public class UserInfoSignInWorkflow : SignInWorkflowBase<UserInfo>
    {
        /// <summary>
        /// Saves the user info after the workflow signs in. This is not done when the sign-in is
        /// canceled.
        /// </summary>
        private readonly IUserInfoService _userInfoService;

        public UserInfoSignInWorkflow(ISignInProvider signInProvider, IUserInfoService userInfoService) : base(signInProvider)
        {
            _userInfoService = userInfoService;
        }

        /// <summary>
        /// Signs the stored user in again with the session secret kept for it on the API gate, then
        /// on the CLI gate with a token the API gate gives for that session; the API gate's login
        /// (with its renewed session) is the result, or the first error.
        /// </summary>
        public override async Task<SignInResult> SignInAsync(UserInfo userInfo)
        {
            var userSession = await _userInfoService.GetSessionSecretAsync(userInfo).ConfigureAwait(false);
            var signInResult = await SignInProvider.SignInToApiGateAsync(userInfo.UserId, userSession).ConfigureAwait(false);
            if (!signInResult.IsSuccess)
            {
                return signInResult;
            }

            string token;
            try
            {
                token = await SignInProvider.GetTokenFromApiGateAsync().ConfigureAwait(false);
            }
            catch (TokenContentNullException e)
            {
                return new SignInResult(new AppErrorResult { Text = e.Message });
            }

            var cliGateResult = await SignInProvider.SignInToCliGateAsync(token).ConfigureAwait(false);
            return cliGateResult.IsSuccess ? signInResult : cliGateResult;
        }
    }
}

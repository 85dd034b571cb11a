using Formula.Core.Extensions;
using Formula.Services.Platform.Exceptions;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    ///     1) 토큰 정보를 이용한 사인인 스텝
    ///     2) 유저 식별자를 얻기 위해 인증 토큰을 이용해 셋션 로그인을 처리
    /// </summary>
    public class TokenSignInStep : SignInStepBase
    {
        /// <summary>
        /// Provider code that goes with the token when signing in to the Cli gate.
        /// </summary>
        private readonly string _providerCode;
    }
}

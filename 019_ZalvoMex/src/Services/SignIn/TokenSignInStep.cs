using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Exceptions;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using TokenSignInInfo = ZalvoMex.Models.TokenSignInInfo;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.PurpleOn;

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
        /// <summary>
        /// The token (--auto-login) and the account it is for (--account).
        /// </summary>
        private readonly ExecutingOptions _options;

        public TokenSignInStep(IPurpleOnService purpleOnService, MainSignInService mainSignInService, ILogHandler logHandler,
            ExecutingOptions options) : base(purpleOnService, mainSignInService, logHandler)
        {
            _options = options;
            _providerCode = "np";
        }

        /// <summary>
        /// The session of a token sign-in is kept, so the next start signs in with it.
        /// </summary>
        protected override Task<SignInResult> SignInProcessAsync() =>
            MainSignInService.SignInAsync(new TokenSignInInfo(_options.Account, _options.AutoLogin, SignInType.LogInWeb, providerCode: _providerCode), true);
    }
}

using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using Formula.Core.Extensions;
using Formula.Services.Log.Extensions;
using Formula.Services.Platform.Extensions;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 서브 보조계정 로그인 서비스
    /// </summary>
    public class SubSignInService : SignInServiceBase
    {
        private readonly IGameContext _gameContext;
        private readonly IGameUserProvider _gameUserProvider;
        private readonly INcClientFactory _ncClientFactory;
        private readonly SubSignInValidator _subSignInValidator;
        private readonly ISubUserInfoService _subUserInfoService;
        /// <summary>
        /// Sub user that is signed in through this service now.
        /// </summary>
        private SubUser _subUser;

        public SubSignInService(IGateFactory gateFactory, SignInWebViewController signInWebViewController, ISignInWorkflowFactory signInWorkflowFactory,
            ISignUpService signUpService, ISubUserInfoService subUserInfoService, IUserInfoFactory userInfoFactory, ISignInProvider signInProvider,
            ILogHandler logHandler, IGameContext gameContext, IGameUserProvider gameUserProvider, INcClientFactory ncClientFactory, SubSignInValidator subSignInValidator)
            : base(gateFactory, signInWebViewController, signInWorkflowFactory, signUpService, subUserInfoService, userInfoFactory, signInProvider, logHandler)
        {
            _gameContext = gameContext;
            _gameUserProvider = gameUserProvider;
            _ncClientFactory = ncClientFactory;
            _subSignInValidator = subSignInValidator;
            _subUserInfoService = subUserInfoService;
        }

        /// <summary>
        /// The sub-user's result is handed on as it is.
        /// </summary>
        protected override Task<SignInResult> ProcessSignInResultAsync(SignInResult signInResult) => Task.FromResult(signInResult);
    }
}

using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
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
        /// How many sub accounts are kept at most (the config's MultiAccountMaxCount).
        /// </summary>
        private readonly int _multiAccountMaxCount;
        /// <summary>
        /// Sub user that is signed in through this service now.
        /// </summary>
        private SubUser _subUser;

        public SubSignInService(IGateFactory gateFactory, SignInWebViewController signInWebViewController, ISignInWorkflowFactory signInWorkflowFactory,
            ISignUpService signUpService, ISubUserInfoService subUserInfoService, IUserInfoFactory userInfoFactory, ISignInProvider signInProvider,
            ILogHandler logHandler, IGameContext gameContext, IGameUserProvider gameUserProvider, INcClientFactory ncClientFactory, SubSignInValidator subSignInValidator,
            LauncherAppConfig launcherAppConfig)
            : base(gateFactory, signInWebViewController, signInWorkflowFactory, signUpService, subUserInfoService, userInfoFactory, signInProvider, logHandler)
        {
            _gameContext = gameContext;
            _gameUserProvider = gameUserProvider;
            _ncClientFactory = ncClientFactory;
            _subSignInValidator = subSignInValidator;
            _subUserInfoService = subUserInfoService;
            _multiAccountMaxCount = launcherAppConfig.MultiAccountMaxCount;
        }

        /// <summary>
        /// The sub user of the last sign-in that succeeded.
        /// </summary>
        public SubUser SubUser => _subUser;

        /// <summary>
        /// A login that passes the check is refused when it would be one sub account more than the
        /// limit (its gate is signed out); otherwise its session goes on this service's own API
        /// gate, it gets its client and sub user, and it is saved with its session and the games
        /// registered to it before.
        /// </summary>
        protected override async Task<SignInResult> ProcessSignInResultAsync(SignInResult signInResult)
        {
            if (!signInResult.IsSuccess)
            {
                LogHandler?.WriteLog($"[SubSignInService] {SignInType} sign-in {(signInResult.IsCanceled ? "canceled" : "failed: " + signInResult.Error)}");
                return signInResult;
            }

            var loginResult = signInResult.LoginResult;
            var validation = await _subSignInValidator.PostValidateAsync(loginResult, ApiGate).ConfigureAwait(false);
            if (!validation.IsValid)
            {
                return new SignInResult(new AppErrorResult { Text = validation.ErrorMessage });
            }

            var subUserInfos = await _subUserInfoService.GetAllAsync().ConfigureAwait(false);
            if (subUserInfos.All(x => x.UserId != loginResult.UserId) && subUserInfos.Count >= _multiAccountMaxCount)
            {
                LogHandler.WriteLog($"[SubSignInService] {subUserInfos.Count} sub accounts of {_multiAccountMaxCount}: {loginResult.UserId} refused");
                CliGate.Logout();
                return new SignInResult(new AppErrorResult { Text = ZalvoMex.Common.LocalizationEx.GetUiString("MultiplayerAccountCountLimit", System.Globalization.CultureInfo.CurrentUICulture) });
            }

            ApiGate.UserId = loginResult.UserId;
            ApiGate.Session = loginResult.Session;
            var userInfo = UserInfoFactory.Create(loginResult, isStaySignedIn: IsStaySignedIn);
            // The games registered to a kept account stay with it over each sign-in.
            userInfo.RegisteredGameList = subUserInfos.FirstOrDefault(x => x.Equals(userInfo))?.RegisteredGameList;
            var ncClient = _ncClientFactory.CreateNcClient(ApiGate, CliGate);
            _subUser = new SubUser(this, _subUserInfoService, ncClient, userInfo);
            var userSession = (signInResult as SessionSecretSignInResult)?.UserSession ?? ncClient.GetApiGateUserSession();
            await _subUserInfoService.AddOrUpdateAsync(userInfo, IsStaySignedIn ? userSession : null).ConfigureAwait(false);
            return signInResult;
        }
    }
}

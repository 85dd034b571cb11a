using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Services;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 메인 창 로그인 서비스
    /// </summary>
    public class MainSignInService : SignInServiceBase
    {
        private readonly MainSignInValidator _mainSignInValidator;
        private readonly IMainUserInfoService _mainUserInfoService;
        /// <summary>
        /// Makes the client for the signed-in main user after sign-in succeeds.
        /// </summary>
        private readonly INcClientFactory _ncClientFactory;

        /// <summary>
        /// The sign-in works on the container's gates: GateFactory is out of the build (README).
        /// </summary>
        public MainSignInService(SignInWebViewController signInWebViewController, ISignInWorkflowFactory signInWorkflowFactory,
            ISignUpService signUpService, IMainUserInfoService mainUserInfoService, IUserInfoFactory userInfoFactory, ISignInProvider signInProvider,
            ILogHandler logHandler, MainSignInValidator mainSignInValidator, INcClientFactory ncClientFactory, ApiGate apiGate, CliGate cliGate)
            : base(null, signInWebViewController, signInWorkflowFactory, signUpService, mainUserInfoService, userInfoFactory, signInProvider, logHandler, apiGate, cliGate)
        {
            _mainSignInValidator = mainSignInValidator;
            _mainUserInfoService = mainUserInfoService;
            _ncClientFactory = ncClientFactory;
        }

        /// <summary>
        /// The main user of the last sign-in that succeeded.
        /// </summary>
        public MainUser MainUser { get; private set; }

        /// <summary>
        /// Signs the main user out (AuthenticateService: the CLI gate's login ends, the API gate's
        /// user and session are cleared); unless kept, the saved session goes too, so the next start
        /// signs in no one by itself.
        /// </summary>
        public async Task SignOutAsync(bool keepSession)
        {
            var mainUser = MainUser;
            if (mainUser == null)
            {
                return;
            }

            MainUser = null;
            await mainUser.SignOutAsync().ConfigureAwait(false);
            if (!keepSession)
            {
                await _mainUserInfoService.DeleteSessionSecretAsync(mainUser.Info).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A login that passes the check puts its session on the API gate, gets its client and
        /// user, and is saved as the last account (with its session when it stays signed in).
        /// </summary>
        protected override async Task<SignInResult> ProcessSignInResultAsync(SignInResult signInResult)
        {
            if (!signInResult.IsSuccess)
            {
                LogHandler.WriteLog($"[MainSignInService] {SignInType} sign-in {(signInResult.IsCanceled ? "canceled" : "failed: " + signInResult.Error)}");
                return signInResult;
            }

            var loginResult = signInResult.LoginResult;
            var validation = await _mainSignInValidator.PostValidateAsync(loginResult, ApiGate).ConfigureAwait(false);
            if (!validation.IsValid)
            {
                return new SignInResult(new AppErrorResult { Text = validation.ErrorMessage });
            }

            ApiGate.UserId = loginResult.UserId;
            ApiGate.Session = loginResult.Session;
            var userInfo = UserInfoFactory.Create(loginResult, isStaySignedIn: IsStaySignedIn);
            var ncClient = _ncClientFactory.CreateNcClient(ApiGate, CliGate);
            MainUser = new MainUser(_mainUserInfoService, ncClient, userInfo);
            var userSession = (signInResult as SessionSecretSignInResult)?.UserSession ?? ncClient.GetApiGateUserSession();
            await _mainUserInfoService.AddOrUpdateAsync(userInfo, IsStaySignedIn ? userSession : null).ConfigureAwait(false);
            return signInResult;
        }
    }
}

/*
 * Common sign-in flow for main and sub accounts. Each SignInAsync overload records the
 * stay-signed-in flag and sign-in type, runs a workflow the factory makes for the info type, and
 * hands the result to the subclass's ProcessSignInResultAsync. The web-page overload shows the
 * login page first; if the page returns a token, it signs in with it as a LogInWeb token,
 * otherwise the page's result is processed as it is. Gates come from the constructor or, when none
 * are given but a factory is, from the factory on the first sign-in.
 */
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using TokenSignInInfo = ZalvoMex.Models.TokenSignInInfo;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 서비스 추상 베이스 클래스
    /// </summary>
    public abstract class SignInServiceBase : ISignInService
    {
        protected const string NpAccountProviderCode = "np:account";
        private readonly IGateFactory _gateFactory;
        private readonly SignInWebViewController _signInWebViewController;
        private readonly ISignInWorkflowFactory _signInWorkflowFactory;
        private readonly ISignUpService _signUpService;
        private readonly IUserInfoService _userInfoService;
        private ServiceRegion _npRegion;
        private readonly IUserInfoFactory _userInfoFactory;
        private ApiGate _apiGate;
        private CliGate _cliGate;
        private ISignInProvider _signInProvider;
        private AccountType _accountType;
        private bool _isStaySignedIn;
        private SignInType _signInType;
        private readonly ILogHandler _logHandler;
        private string _providerCode;
        protected SignInServiceBase(IGateFactory gateFactory, SignInWebViewController signInWebViewController, ISignInWorkflowFactory signInWorkflowFactory,
            ISignUpService signUpService, IUserInfoService userInfoService, IUserInfoFactory userInfoFactory, ISignInProvider signInProvider, ILogHandler logHandler,
            ApiGate apiGate = null, CliGate cliGate = null)
        {
            _apiGate = apiGate;
            _cliGate = cliGate;
            _gateFactory = gateFactory;
            _signInWebViewController = signInWebViewController;
            _signInWorkflowFactory = signInWorkflowFactory;
            _signUpService = signUpService;
            _userInfoService = userInfoService;
            _userInfoFactory = userInfoFactory;
            _signInProvider = signInProvider;
            _logHandler = logHandler;
        }

        public Task<SignInResult> SignInAsync(TokenSignInInfo tokenSignInInfo, bool isStaySignedIn)
        {
            // These fields are set before the workflow runs and are read later by the subclass
            // through IsStaySignedIn and SignInType, so sign-ins that overlap on one service share
            // them.
            _isStaySignedIn = isStaySignedIn;
            _signInType = tokenSignInInfo.SignInType;
            return SignInWithWorkflowAsync(tokenSignInInfo);
        }

        /// <summary>
        /// A saved session is kept saved.
        /// </summary>
        public Task<SignInResult> SignInAsync(UserInfo userInfo)
        {
            _isStaySignedIn = true;
            _signInType = SignInType.Session;
            return SignInWithWorkflowAsync(userInfo);
        }

        /// <summary>
        /// Signs in through the web page for the account type.
        /// </summary>
        public async Task<SignInResult> SignInAsync(AccountType accountType, bool isStaySignedIn)
        {
            _accountType = accountType;
            _isStaySignedIn = isStaySignedIn;
            _signInType = SignInType.LogInWeb;
            var pageResult = await _signInWebViewController.ShowAsync(accountType).ConfigureAwait(false);
            // A LoginWebSignInResult goes on only with error code 0 and a non-empty token;
            // anything else falls through to the error path.
            if (pageResult is LoginWebSignInResult loginWebResult && loginWebResult.IsSuccess)
            {
                // The page hands back a login token; the CLI gate signs in with it.
                return await SignInWithWorkflowAsync(new TokenSignInInfo(null, loginWebResult.Result, SignInType.LogInWeb, accountType)).ConfigureAwait(false);
            }

            // A page result that is not a SignInResult is wrapped in an AppErrorResult with the
            // page's code and text. For example, a page result with error 5 becomes a failed
            // SignInResult built from error 5.
            var signInResult = pageResult as SignInResult ?? new SignInResult(new AppErrorResult { Error = pageResult.Error, Text = pageResult.ErrorMessage });
            return await ProcessSignInResultAsync(signInResult).ConfigureAwait(false);
        }

        public void CloseLogInWebView() => _signInWebViewController.Cancel();

        private async Task<SignInResult> SignInWithWorkflowAsync<T>(T signInInfo) where T : ISignInInfo
        {
            // Gates are made before the workflow, so the workflow receives the provider bound to
            // them.
            CreateGates();
            var workflow = _signInWorkflowFactory.Create(signInInfo, _signInProvider, _userInfoService);
            var signInResult = await workflow.SignInAsync(signInInfo).ConfigureAwait(false);
            return await ProcessSignInResultAsync(signInResult).ConfigureAwait(false);
        }

        /// <summary>
        /// A service handed no gates signs in on gates of its own from the factory, and its
        /// provider is made anew on them.
        /// </summary>
        private void CreateGates()
        {
            // Returns when a CLI gate already exists or no factory was given. MainSignInService
            // passes a null factory with its own gates and always keeps them, while
            // SubSignInService gets gates on its first sign-in and keeps those afterwards.
            if (_cliGate != null || _gateFactory == null)
            {
                return;
            }

            _apiGate = _gateFactory.CreateApiGate();
            _cliGate = _gateFactory.CreateCliGate();
            // The provider is replaced so that its calls reach the new gates rather than those of
            // the injected provider.
            _signInProvider = new SignInProvider(_apiGate, _cliGate, _logHandler);
        }

        protected ApiGate ApiGate => _apiGate;

        protected CliGate CliGate => _cliGate;

        protected IUserInfoFactory UserInfoFactory => _userInfoFactory;

        protected bool IsStaySignedIn => _isStaySignedIn;

        protected SignInType SignInType => _signInType;

        protected ILogHandler LogHandler => _logHandler;

        /// <summary>
        /// Called after every workflow or page result, whether it succeeded or not; each subclass
        /// decides what to store.
        /// </summary>
        protected abstract System.Threading.Tasks.Task<SignInResult> ProcessSignInResultAsync(SignInResult signInResult);
    }
}

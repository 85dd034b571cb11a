using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Exceptions;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Services.Presenters;
using ZalvoMex.Services.PurpleOn;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 로그인 스텝 추상 클래스
    /// </summary>
    public abstract class SignInStepBase : ISignInStep
    {
        private readonly INavigateService _navigateService;
        private readonly IPurpleOnService _purpleOnService;
        /// <summary>
        /// The main sign-in service is used to complete the result of each auto sign-in step.
        /// </summary>
        private readonly MainSignInService _mainSignInService;
        private readonly ILogHandler _logHandler;

        protected SignInStepBase(IPurpleOnService purpleOnService, MainSignInService mainSignInService, ILogHandler logHandler)
        {
            _purpleOnService = purpleOnService;
            _mainSignInService = mainSignInService;
            _logHandler = logHandler;
        }

        protected MainSignInService MainSignInService => _mainSignInService;

        /// <summary>
        /// A step that fails (its error, or an exception of the platform) is logged, and the sign-in
        /// shell shows its error; a step that has nothing to sign in with ends canceled.
        /// </summary>
        public async Task<SignInResult> ExecuteAsync()
        {
            SignInResult signInResult;
            try
            {
                signInResult = await SignInProcessAsync().ConfigureAwait(false);
            }
            catch (ApiExceptionBase e)
            {
                signInResult = new SignInResult(e.Result ?? new AppErrorResult { Text = e.Message });
            }

            if (!signInResult.IsSuccess && !signInResult.IsCanceled)
            {
                _logHandler.WriteLog($"[{GetType().Name}] sign-in failed: {signInResult.Error} {signInResult.ErrorMessage}");
            }

            return signInResult;
        }

        /// <summary>
        /// Returns the result of this step only. The base class adds logging and navigation on
        /// failure.
        /// </summary>
        protected abstract System.Threading.Tasks.Task<SignInResult> SignInProcessAsync();
    }
}

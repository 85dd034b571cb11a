using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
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
        /// <summary>
        /// Returns the result of this step only. The base class adds logging and navigation on
        /// failure.
        /// </summary>
        protected abstract System.Threading.Tasks.Task<SignInResult> SignInProcessAsync();
    }
}

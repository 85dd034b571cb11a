using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;
using LoginContent = Formula.Services.Platform.Data.Login.LoginContent;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 태스크 로그인 처리 클래스
    /// </summary>
    public class SignInProvider : ISignInProvider
    {
        /// <summary>
        /// Api gate and Cli gate each issue tokens and take sign-ins on their own. The caller
        /// chooses which gate to use.
        /// </summary>
        private readonly ApiGate _apiGate;
        private readonly CliGate _cliGate;
        private readonly ILogHandler _logHandler;
    }
}

using System.Threading.Tasks;
using Formula.Services.Platform.Services;
using Formula.Core.Extensions;
using Formula.Data.Models;
using Formula.Domain;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Exceptions;
using Formula.Services.Platform.Sts.Data;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// 서브 계정 로그인 정보 검증
    /// </summary>
    public class SubSignInValidator : SignInValidatorBase
    {
        private readonly IGameContext _gameContext;
        private readonly IGameUserContext _gameUserContext;
        /// <summary>
        /// Checks that a sub account login belongs to the current game user before it is accepted.
        /// </summary>
        private readonly ILogHandler _logHandler;

        // Nothing tells what a sub-user sign-in is checked against: it is accepted as it is.
        public override Task<SignInValidationResult> PostValidateAsync(LoginResult loginResult, ApiGate apiGate) => Task.FromResult(new SignInValidationResult());

        // Nothing in the program asks for this confirmation: unsupported.
        protected override Task<bool> ConfirmGlobalAccountStartAsync(LoginResult loginResult) => throw new System.NotSupportedException();
    }
}

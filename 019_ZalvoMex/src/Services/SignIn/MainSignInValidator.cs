using System.Threading.Tasks;
using Formula.Services.Platform.Data.Login;
using Formula.Services.Platform.Services;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Checks a main account's login before it is taken as signed in: the login must name its
    /// user and hold a session.
    /// </summary>
    public class MainSignInValidator : SignInValidatorBase
    {
        public override Task<SignInValidationResult> PostValidateAsync(LoginResult loginResult, ApiGate apiGate) =>
            Task.FromResult(string.IsNullOrEmpty(loginResult?.UserId) || string.IsNullOrEmpty(loginResult.Session)
                ? new SignInValidationResult("The login holds no user or session.")
                : new SignInValidationResult());

        // Nothing in the program asks for this confirmation: unsupported.
        protected override Task<bool> ConfirmGlobalAccountStartAsync(LoginResult loginResult) => throw new System.NotSupportedException();
    }
}

using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Signs in with a token (given on the command line, kept for a restart or handed back by the
    /// login web page) at the CLI gate.
    /// </summary>
    public class TokenSignInWorkflow : SignInWorkflowBase<TokenSignInInfo>
    {
        public TokenSignInWorkflow(ISignInProvider signInProvider) : base(signInProvider)
        {
        }

        public override Task<SignInResult> SignInAsync(TokenSignInInfo signInInfo) => SignInProvider.SignInToCliGateAsync(signInInfo.Token, signInInfo.ProviderCode);
    }
}

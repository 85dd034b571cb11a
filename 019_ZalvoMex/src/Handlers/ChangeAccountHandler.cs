using System.Threading.Tasks;

namespace ZalvoMex.Handlers
{
    /// <summary>
    /// Change of account: a sign-out that keeps the saved session, back to the sign-in shell.
    /// </summary>
    public class ChangeAccountHandler : IChangeAccountHandler
    {
        private readonly AppManager _appManager;

        public ChangeAccountHandler(AppManager appManager)
        {
            _appManager = appManager;
        }

        public Task ChangeAccountAsync() => _appManager.SignOutAsync(keepSession: true);
    }
}

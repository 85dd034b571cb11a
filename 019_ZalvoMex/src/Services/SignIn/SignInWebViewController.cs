using System.Threading.Tasks;
using Formula.Data.Launcher;
using Formula.Domain;
using ReactiveUI;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Hands the sign-in web page's outcome back to the sign-in service: ShowAsync shows the login
    /// web page (the config's LoginWebUri) and waits until the page completes (with its
    /// LoginWebSignInResult, through SchemeHandlerFactory) or is canceled.
    /// </summary>
    public class SignInWebViewController : ReactiveObject
    {
        private readonly string _loginWebUri;
        private TaskCompletionSource<ISignResult> _taskCompletionSource;
        private string _address;

        public SignInWebViewController(LauncherAppConfig launcherAppConfig)
        {
            _loginWebUri = launcherAppConfig.LoginWebUri;
        }

        /// <summary>
        /// The page the browser shows while a sign-in waits on it; none (null) otherwise.
        /// </summary>
        public string Address
        {
            get => _address;
            private set => this.RaiseAndSetIfChanged(ref _address, value);
        }

        public Task<ISignResult> ShowAsync(AccountType accountType)
        {
            _taskCompletionSource = new TaskCompletionSource<ISignResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            Address = _loginWebUri;
            return _taskCompletionSource.Task;
        }

        public void Complete(ISignResult signInResult)
        {
            Address = null;
            _taskCompletionSource?.TrySetResult(signInResult);
        }

        public void Cancel() => Complete(new SignInResult(null, true));
    }
}

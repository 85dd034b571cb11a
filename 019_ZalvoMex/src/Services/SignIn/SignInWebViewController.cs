using System.Threading.Tasks;
using Formula.Domain;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Hands the sign-in web page's outcome back to the sign-in service: ShowAsync waits until
    /// the page completes (with its LoginWebSignInResult) or is canceled.
    /// </summary>
    public class SignInWebViewController
    {
        private TaskCompletionSource<ISignResult> _taskCompletionSource;

        public Task<ISignResult> ShowAsync(AccountType accountType)
        {
            _taskCompletionSource = new TaskCompletionSource<ISignResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            return _taskCompletionSource.Task;
        }

        public void Complete(ISignResult signInResult) => _taskCompletionSource?.TrySetResult(signInResult);

        public void Cancel() => _taskCompletionSource?.TrySetResult(new SignInResult(null, true));
    }
}

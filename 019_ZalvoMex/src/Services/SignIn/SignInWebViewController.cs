using System.Threading.Tasks;
using Formula.Domain;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Hands the sign-in web page's outcome back to the sign-in service: ShowAsync waits until
    /// the page completes or is canceled.
    /// </summary>
    public class SignInWebViewController
    {
        private TaskCompletionSource<SignInResult> _taskCompletionSource;

        public Task<SignInResult> ShowAsync(AccountType accountType)
        {
            _taskCompletionSource = new TaskCompletionSource<SignInResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            return _taskCompletionSource.Task;
        }

        public void Complete(SignInResult signInResult) => _taskCompletionSource?.TrySetResult(signInResult);

        public void Cancel() => _taskCompletionSource?.TrySetResult(new SignInResult(null, true));
    }
}

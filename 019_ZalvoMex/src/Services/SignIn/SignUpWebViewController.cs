using System.Threading.Tasks;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// Hands the sign-up web page's outcome back to the sign-up service: ShowAsync waits until
    /// the page completes or is canceled.
    /// </summary>
    public class SignUpWebViewController
    {
        private TaskCompletionSource<SignUpResult> _taskCompletionSource;

        public Task<SignUpResult> ShowAsync(string signUpSession)
        {
            _taskCompletionSource = new TaskCompletionSource<SignUpResult>(TaskCreationOptions.RunContinuationsAsynchronously);
            return _taskCompletionSource.Task;
        }

        public void Complete(SignUpResult signUpResult) => _taskCompletionSource?.TrySetResult(signUpResult);

        /// <summary>
        /// A canceled sign-up ends with a result that names no account.
        /// </summary>
        public void Cancel() => _taskCompletionSource?.TrySetResult(new SignUpResult());
    }
}

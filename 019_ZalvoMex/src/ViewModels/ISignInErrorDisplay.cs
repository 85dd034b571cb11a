/*
 * Contract for a view that shows, and clears, the error of a failed sign-in result.
 */
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.ViewModels
{
    public interface ISignInErrorDisplay
    {
        bool IsShownErrorMessage { get; }

        void ShowErrorMessage(SignInResult signInResult, bool needNavigateBack = true);

        void ClearTopErrorMessage();
    }
}

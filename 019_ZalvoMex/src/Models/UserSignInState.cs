/*
 * Whether a user is signed in or signed out.
 */
namespace ZalvoMex.Models
{
    public enum UserSignInState
    {
        SignIn,
        SignOut,
    }
}

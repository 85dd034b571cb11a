using Formula.Services.Platform.Data.Login;
using ZalvoMex.Models;

namespace ZalvoMex.Services.SignIn
{
    /// <summary>
    /// The user info kept for a login. Staying signed in decides only whether the session is
    /// saved with it (the sign-in service does that), and no user info holds a parent.
    /// </summary>
    public class UserInfoFactory : IUserInfoFactory
    {
        public UserInfo Create(LoginResult loginResult, string parentGuid = null, bool isStaySignedIn = false) =>
            new UserInfo(loginResult.UserId, loginResult.UserName, loginResult.LoginName, loginResult.CountryCode);
    }
}

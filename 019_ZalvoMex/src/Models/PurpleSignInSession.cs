/*
 * A sign-in session that pairs user info with a token. Both are fixed at construction and exposed
 * read-only.
 */
using Formula.Domain;

namespace ZalvoMex.Models
{
    public class PurpleSignInSession : ISignInInfo
    {
        private readonly UserInfo _userInfo;
        private readonly string _token;

        public PurpleSignInSession(UserInfo userInfo, string token)
        {
            _userInfo = userInfo;
            _token = token;
        }

        public UserInfo UserInfo => _userInfo;

        public string Token => _token;
    }
}

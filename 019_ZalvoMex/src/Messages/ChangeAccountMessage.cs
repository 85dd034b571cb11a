/*
 * A message that carries the user info of the account to switch to.
 */
using ZalvoMex.Models;

namespace ZalvoMex.Messages
{
    public class ChangeAccountMessage
    {
        private readonly UserInfo _userInfo;
    }
}

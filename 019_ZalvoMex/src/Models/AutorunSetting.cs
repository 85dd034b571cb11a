/*
 * Holds a game pod, a user key and a token for an autorun entry.
 */
using Formula.Data.Game;

namespace ZalvoMex.Models
{
    public class AutorunSetting
    {
        private GamePods _gamePod;
        private string _userKey;
        private string _token;
    }
}

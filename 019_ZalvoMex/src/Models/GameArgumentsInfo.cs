/*
 * Builds the argument string a game is launched with. ToString prints only local path, user id,
 * access token and language, in that order, and skips empty values. Example: path C:\G, no user,
 * token t and an empty language give /LocalPath:"C:\G" /AccessToken:"t".
 */
using System.Linq;

namespace ZalvoMex.Models
{
    public class GameArgumentsInfo
    {
        private readonly string _gameServer;
        private readonly string _gameRegion;
        private readonly string _gameLanguage;
        private readonly string _voiceLanguage;
        private readonly UserInfo _userInfo;
        private readonly string _accessToken;
        private readonly string _localPath;
        private readonly string _siteCode;
        private readonly int _shopNo;
        private readonly string _channelCode;
        private readonly string _publisher;
        private readonly string _bootOptionHash;

        /// <summary>
        /// Only these four values are set here. The other readonly fields keep their defaults, null
        /// or 0.
        /// </summary>
        public GameArgumentsInfo(string gameLanguage, UserInfo userInfo, string accessToken, string localPath)
        {
            _gameLanguage = gameLanguage;
            _userInfo = userInfo;
            _accessToken = accessToken;
            _localPath = localPath;
        }

        /// <summary>
        /// The command line the game is started with: each value that is set, as /Name:value.
        /// </summary>
        public override string ToString() => string.Join(" ", new[]
            {
                ("LocalPath", _localPath), ("UserId", _userInfo?.UserId), ("AccessToken", _accessToken), ("Language", _gameLanguage),
            }
            .Where(x => !string.IsNullOrEmpty(x.Item2)).Select(x => $"/{x.Item1}:\"{x.Item2}\""));
    }
}

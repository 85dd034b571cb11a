namespace ZalvoMex.Models
{
    /// <summary>
    /// Values passed to a game at launch.
    /// </summary>
    public class GameArgumentsInfo
    {
        private readonly string _gameServer;
        private readonly string _gameRegion;
        private readonly string _gameLanguage;
        private readonly string _voiceLanguage;
        private readonly UserInfo _userInfo;
        /// <summary>
        /// Access token handed to the game process.
        /// </summary>
        private readonly string _accessToken;
        private readonly string _localPath;
        private readonly string _siteCode;
        private readonly int _shopNo;
        private readonly string _channelCode;
        private readonly string _publisher;
        /// <summary>
        /// Hash of the boot options.
        /// </summary>
        private readonly string _bootOptionHash;
    }
}

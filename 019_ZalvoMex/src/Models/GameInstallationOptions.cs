/*
 * Options for installing a game: version, path, server, an all-files flag, a storage limit and a
 * pre-service delete flag.
 */
namespace ZalvoMex.Models
{
    public class GameInstallationOptions
    {
        private readonly string _gameVersion;
        private readonly string _gameInstallationPath;
        private readonly string _gameServer;
        private readonly bool _isAllFiles;
        private readonly long _limitStorage;
        private readonly bool _needDeleteBeforeService;

        /// <summary>
        /// Only the path is set. The other options keep their defaults: null strings, false flags
        /// and a storage limit of 0.
        /// </summary>
        public GameInstallationOptions(string gameInstallationPath)
        {
            _gameInstallationPath = gameInstallationPath;
        }

        public string GameInstallationPath => _gameInstallationPath;
    }
}

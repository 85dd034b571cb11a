/*
 * Adds the user's installation options to an update context. GameDownloadInstallerBase takes its
 * install folder from them, or from the game itself when the options are absent.
 */
using Formula.Data.Models;
using ZalvoMex.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameInstallContext : GameUpdateContext
    {
        private readonly GameInstallationOptions _gameInstallationOption;

        public GameInstallContext(Formula.Data.Models.Game game, GameInstallationOptions gameInstallationOption) : base(game)
        {
            _gameInstallationOption = gameInstallationOption;
        }

        public GameInstallationOptions GameInstallationOption => _gameInstallationOption;
    }
}

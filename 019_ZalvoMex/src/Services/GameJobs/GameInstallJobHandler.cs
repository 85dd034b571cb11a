using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Data.Models.Extensions;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Logging;
using NL.Framework.Utilities;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Job handler for installs; carries the installer type and install options.
    /// </summary>
    public class GameInstallJobHandler : GameJobHandler<GameStateProgress, GameInstallResult>
    {
        private readonly GameInstallerType _gameInstallerType;

        private readonly GameInstallationOptions _gameInstallationOptions;
    }
}

using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Script;
using Formula.Install;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Removes a game: runs uninstall scripts and installers, clears registry entries and package
    /// records, and logs.
    /// </summary>
    public class GameUninstaller : GameProcessorBase<GameUninstallContext, GameStateProgress, GameUninstallResult>
    {
        /// <summary>
        /// Progress scale used when no total is known.
        /// </summary>
        private const double DefaultTotalProgress = 100d;
        
        private readonly IGameLogger _gameLogger;

        private readonly IRequirementPackageService _requirementPackageService;

        private readonly IPurpleScriptService _purpleScriptService;

        private readonly IGameUninstallRegistryService _gameUninstallRegistryService;

        private readonly IInstallerExecutorFactory _installerExecutorFactory;

        private bool _isForceUninstall = false;

        private string _keepFilePattern;

        private IGameUninstallService _gameUninstallService;

        protected override void ValidateUserContext(GameUninstallContext userContext)
        {
        }
    }
}

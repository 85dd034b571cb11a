using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Services.Platform;
using MvvmDialogs;
using ZalvoMex.Helpers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Install;
using System.Threading.Tasks;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Common flow for install jobs that download first. Subclasses supply how to start and cancel.
    /// </summary>
    public abstract class GameDownloadInstallerBase
        : GameProcessorBase<GameInstallContext, GameStateProgress, GameInstallResult>
    {
        private readonly IGameChecker _gameChecker;

        private readonly GameRegistryHandler _gameRegistryHandler;

        private readonly IReservedInstallationService _reservedInstallationService;
        
        private readonly IPromotionService _promotionService;

        /// <summary>
        /// Serializes changes to _currentInstallStatus between the job thread and callbacks.
        /// </summary>
        private readonly object _lock = new object();

        private GameServiceStatus _currentInstallStatus = GameServiceStatus.None;
        
        private GameInstallationOptions _installationOption;

        protected abstract Task StartInstallAsync();

        /// <summary>
        /// With clearAll true, partial files are removed as well as the job being stopped.
        /// </summary>
        protected abstract Task CancelInstallAsync(bool clearAll);
    }
}

/*
 * Uninstall processor. It takes the force flag from the context and runs the uninstall service on
 * the thread pool. It first reports Uninstalling at zero progress, then ends the job with
 * Installable on success or with an error result otherwise. The start call returns true at once,
 * so the outcome reaches the pipeline only through OnCompleted.
 */
using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using ZalvoMex.Exceptions;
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
    public class GameUninstaller : GameProcessorBase<GameUninstallContext, GameStateProgress, GameUninstallResult>
    {
        private const double DefaultTotalProgress = 100d;
        
        private readonly IGameLogger _gameLogger;

        private readonly IRequirementPackageService _requirementPackageService;

        private readonly IPurpleScriptService _purpleScriptService;

        private readonly IGameUninstallRegistryService _gameUninstallRegistryService;

        private readonly IInstallerExecutorFactory _installerExecutorFactory;

        private bool _isForceUninstall = false;

        private string _keepFilePattern;

        private IGameUninstallService _gameUninstallService;

        public GameUninstaller(ILogHandler logHandler, IGameUninstallService gameUninstallService) : base(logHandler)
        {
            _gameUninstallService = gameUninstallService;
        }

        protected override void Initialize(GameUninstallContext context)
        {
            base.Initialize(context);
            _isForceUninstall = context?.Forcedly == true;
        }

        /// <summary>
        /// Removes the game in the background; the game is installable again when it is gone.
        /// </summary>
        protected override Task<bool> StartCoreAsync()
        {
            Task.Run(() =>
            {
                OnProgressChanged(new GameStateProgress(GameId, 0, GameServiceStatus.Uninstalling));
                GameUninstallException error = null;
                // Keeps the latest non-null exception from the service's status events, so a false
                // return can carry its cause. A later event without an exception does not clear
                // it.
                EventHandler<GameUninstallEventArgs> onStatusChanged = (s, e) => error = e.Exception ?? error;
                _gameUninstallService.StatusChanged += onStatusChanged;
                try
                {
                    var uninstalled = _gameUninstallService.Uninstall(GameId, _isForceUninstall, _keepFilePattern);
                    // Example: if Uninstall returns false and no event carried an exception, the
                    // error says that the game id was not uninstalled.
                    OnCompleted(uninstalled ? new GameUninstallResult(GameId, GameServiceStatus.Installable)
                        : new GameUninstallResult(GameId, error ?? new GameUninstallException($"{GameId} was not uninstalled")));
                }
                catch (Exception e)
                {
                    // A thrown exception is wrapped, so the result always holds a
                    // GameUninstallException with the original as its inner exception.
                    OnCompleted(new GameUninstallResult(GameId, new GameUninstallException(e.Message, e)));
                }
                finally
                {
                    // Removed in finally, so the service keeps no handler from this job after
                    // success, failure or an exception.
                    _gameUninstallService.StatusChanged -= onStatusChanged;
                }
            });
            return Task.FromResult(true);
        }

        protected override void ValidateUserContext(GameUninstallContext userContext)
        {
        }
    }
}

using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Models;
using ZalvoMex.Services.UpdateSystem;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Splat;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 확인자
    /// </summary>
    public class GameChecker : IGameChecker
    {
        /// <summary>
        /// 게임 플레이 모니터
        /// </summary>
        private readonly IGamePlayMonitor _gamePlayMonitor;

        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        /// <summary>
        /// Purple 존 에이전트 서비스
        /// </summary>
        private readonly ILanleDorAgentService _lanleDorAgentService;

        /// <summary>
        /// 게임 언인스톨 레지스트리 서비스
        /// </summary>
        private readonly IGameUninstallRegistryService _gameUninstallRegistryService;

        /// <summary>
        /// 업데이트 정보 확인자
        /// </summary>
        private readonly IUpdateInfoChecker _updateInfoChecker;

        public GameChecker(IGamePlayMonitor gamePlayMonitor, ILogHandler logHandler, IPurpleDataManager purpleDataManager,
            ILanleDorAgentService lanleDorAgentService, IGameUninstallRegistryService gameUninstallRegistryService, IUpdateInfoChecker updateInfoChecker)
        {
            _gamePlayMonitor = gamePlayMonitor;
            _logHandler = logHandler;
            _purpleDataManager = purpleDataManager;
            _lanleDorAgentService = lanleDorAgentService;
            _gameUninstallRegistryService = gameUninstallRegistryService;
            _updateInfoChecker = updateInfoChecker;
        }

        public async Task<bool> CheckPlayingAsync(string gameId) => await GetPlayingStatusAsync(gameId).ConfigureAwait(false) != GamePlayingStatus.None;

        /// <summary>
        /// The monitor's status of the launcher's own game users.
        /// </summary>
        public GamePlayingStatus GetGamePlayingStatus(string gameId) => _gamePlayMonitor.GetPlayingStatus(gameId);

        /// <summary>
        /// The monitor's status; a game the monitor does not watch may still run under the agent.
        /// </summary>
        public async Task<GamePlayingStatus> GetPlayingStatusAsync(string gameId)
        {
            var status = GetGamePlayingStatus(gameId);
            if (status == GamePlayingStatus.None && _lanleDorAgentService.IsConnected
                && await _lanleDorAgentService.CheckRunGameAsync(gameId).ConfigureAwait(false))
            {
                status = GamePlayingStatus.Playing;
            }
            return status;
        }

        public async Task<bool> CheckAnyPlayingAsync() =>
            _gamePlayMonitor.IsAnyPlayingGame
            || (_lanleDorAgentService.IsConnected && await _lanleDorAgentService.CheckRunGameAnyAsync().ConfigureAwait(false));

        public Task<bool> NeedsUpdateAsync(string gameId) => _updateInfoChecker.NeedsUpdateAsync(GetGame(gameId));

        public Task<int> GetLocalGlobalVersionAsync(string gameId) => _updateInfoChecker.GetLocalGlobalVersionAsync(GetGame(gameId));

        public Task<int> GetLatestGlobalVersionAsync(string gameId) => _updateInfoChecker.GetLatestGlobalVersionAsync(GetGame(gameId));

        /// <summary>
        /// A pod is installed when one of its games is (a game's id need not be its pod's name);
        /// the game service is looked up on use, as it is built from this checker.
        /// </summary>
        public bool CheckInstallation(GamePods gamePod) =>
            Locator.Current.GetService<IMyGameService>()?.GetInServiceOrInstalledGameConfigs(gamePod).Any(x => CheckInstallation(x.GameId)) == true;

        /// <summary>
        /// Installed: the game's install folder exists and no uninstall of it is under way.
        /// </summary>
        public bool CheckInstallation(string gameId)
        {
            var installPath = _purpleDataManager.GetGame(gameId)?.InstallPath;
            var installed = !string.IsNullOrEmpty(installPath) && Directory.Exists(installPath) && !CheckUninstalling(gameId);
            _logHandler.WriteLog($"[{nameof(CheckInstallation)}] {gameId} {installed}");
            return installed;
        }

        public bool CheckUninstalling(string gameId) => _gameUninstallRegistryService.IsGameUninstalling(gameId);

        // Nothing in the build says which games uninstall silently or were installed by download
        // (the registry value RegistryService.IsDownloadInstall has no reader): unsupported.
        public bool IsSupportSilentUninstall(string gameId) => throw new NotSupportedException();

        public bool IsDownloadInstall(string gameId) => throw new NotSupportedException();

        public string GetUpdateServer(string gameId) => _purpleDataManager.GetGame(gameId)?.UpdateServerAddress;

        private Formula.Data.Models.Game GetGame(string gameId) =>
            _purpleDataManager.GetGame(gameId) ?? throw new ArgumentException($"Unknown game {gameId}", nameof(gameId));
    }
}

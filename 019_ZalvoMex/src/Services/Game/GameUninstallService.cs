using Formula.Core.Helpers;
using Formula.Install;
using Formula.Install.Exceptions;
using Formula.Install.Executor;
using ZalvoMex.Exceptions;
using ZalvoMex.Services.Game.Keys;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Script;
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Security.Principal;
using System.Text.Json;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 제거 서비스
    /// </summary>
    public class GameUninstallService : IGameUninstallService
    {
        /// <summary>
        /// 인스톨쉴드 디렉터리 명
        /// </summary>
        private const string InstallShieldDirectory = "InstallShield Installation Information";

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// 요구사항 패키지 서비스
        /// </summary>
        private readonly IRequirementPackageService _requirementPackageService;

        /// <summary>
        /// 게임 언인스톨 레지스트리 서비스
        /// </summary>
        private readonly IGameUninstallRegistryService _gameUninstallRegistryService;
        /// <summary>
        /// 인스톨러 실행자 팩토리
        /// </summary>
        private readonly IInstallerExecutorFactory _installerExecutorFactory;
        /// <summary>
        /// Purple 스크립트 서비스
        /// </summary>
        private readonly IPurpleScriptService _purpleScriptService;
        /// <summary>
        /// 게임 언인스톨 상태 변경 이벤트
        /// </summary>
        private EventHandler<GameUninstallEventArgs> _statusChanged;

        public GameUninstallService(IGameLogger gameLogger, IRequirementPackageService requirementPackageService, IGameUninstallRegistryService gameUninstallRegistryService,
            IInstallerExecutorFactory installerExecutorFactory, IPurpleScriptService purpleScriptService)
        {
            _gameLogger = gameLogger;
            _requirementPackageService = requirementPackageService;
            _gameUninstallRegistryService = gameUninstallRegistryService;
            _installerExecutorFactory = installerExecutorFactory;
            _purpleScriptService = purpleScriptService;
        }

        public event EventHandler<GameUninstallEventArgs> StatusChanged
        {
            add => _statusChanged += value;
            remove => _statusChanged -= value;
        }

        /// <summary>
        /// Runs the uninstaller the game's uninstall entry names (an MSI or InstallShield one), then
        /// removes the game's folder, keeping the files whose names match keepFilePattern, and the
        /// entry. The entry is marked uninstalling meanwhile. An error leaves the game installed
        /// unless it is to be ignored.
        /// </summary>
        public bool Uninstall(string gameId, bool isIgnoreError, string keepFilePattern)
        {
            var entry = $"{GameUninstallRegistryService.UninstallRegistryPath}\\{gameId}";
            var installedPath = RegistryHelper.GetLocalMachineRegistryString(entry, RegistryKeys.InstalledPath);
            // The game's own uninstaller is named by its entry, else by the entry its installer wrote.
            var uninstallString = RegistryHelper.GetLocalMachineRegistryString(entry, RegistryKeys.UninstallString)
                ?? _gameUninstallRegistryService.GetUninstallRegistryInfo(installedPath, null)?.UninstallString;
            _statusChanged?.Invoke(this, new GameUninstallEventArgs(GameUninstallStatus.Uninstalling));
            RegistryHelper.SetLocalMachineRegistry(entry, RegistryKeys.Uninstalling, bool.TrueString);
            try
            {
                if (!string.IsNullOrEmpty(uninstallString))
                {
                    var result = _installerExecutorFactory.Create(uninstallString).ExecuteAsync().GetAwaiter().GetResult();
                    if (result.ExecutionStatus != ExecutionStatus.Success && !isIgnoreError)
                    {
                        throw new GameUninstallException($"The uninstaller ended with {result.ExecutionStatus} ({result.ExitCode})");
                    }
                }

                if (Directory.Exists(installedPath))
                {
                    if (string.IsNullOrEmpty(keepFilePattern))
                    {
                        Directory.Delete(installedPath, true);
                    }
                    else
                    {
                        foreach (var file in Directory.GetFiles(installedPath, "*", SearchOption.AllDirectories).Where(x => !Regex.IsMatch(Path.GetFileName(x), keepFilePattern)))
                        {
                            File.Delete(file);
                        }
                    }
                }

                RegistryHelper.DeleteLocalMachineRegistry(entry);
                _gameLogger.WriteAllLog(Formula.Services.Log.Keys.LogKeys.UninstallGameCompleted, null, gameId,
                    Formula.Services.Log.Enums.MapCategory.Game, Formula.Services.Log.Enums.MapCustomName.Removed, null);
                _statusChanged?.Invoke(this, new GameUninstallEventArgs(GameUninstallStatus.Success));
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InstallerException || e is GameUninstallException)
            {
                RegistryHelper.DeleteValueLocalMachineRegistry(entry, RegistryKeys.Uninstalling);
                _gameLogger.WriteAllLog(e, Formula.Services.Log.Keys.LogKeys.UninstallGameFailed, gameId);
                _statusChanged?.Invoke(this, new GameUninstallEventArgs(GameUninstallStatus.Error, e as GameUninstallException ?? new GameUninstallException(e.Message, e)));
                return false;
            }
        }
    }
}

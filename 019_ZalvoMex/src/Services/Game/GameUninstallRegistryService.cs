using System;
using System.Text.RegularExpressions;
using Formula.Core.Helpers;
using Formula.Core.Types;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Microsoft.Win32;
using ZalvoMex.Models;
using ZalvoMex.Services.Game.Keys;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨 레지스터리 서비스
    /// </summary>
    public class GameUninstallRegistryService : IGameUninstallRegistryService
    {
        /// <summary>
        /// 전체 경로 추출 정규식
        /// </summary>
        private const string PathRegex = @"[a-zA-Z]:\\[^""*<>?|]+";

        /// <summary>
        /// 제거 항목 경로
        /// </summary>
        public const string UninstallRegistryPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

        /// <summary>
        /// A game is mid-uninstall while its uninstall entry holds the Uninstalling mark.
        /// </summary>
        public bool IsGameUninstalling(string gameId) =>
            RegistryHelper.GetLocalMachineRegistry($"{UninstallRegistryPath}\\{gameId}", RegistryKeys.Uninstalling) != null;

        /// <summary>
        /// The first full path in the text; empty when there is none.
        /// </summary>
        public string GetPath(string data) => Regex.Match(data ?? string.Empty, PathRegex).Value;

        /// <summary>
        /// The uninstall entry a game's own installer wrote: the one whose install location is
        /// the game's folder; null when there is none.
        /// </summary>
        public UninstallRegistryInfo GetUninstallRegistryInfo(string gameInstalledPath, GameUninstallConfig gameUninstallConfig)
        {
            foreach (var name in RegistryHelper.GetRegistrySubKeyNames(UninstallRegistryPath))
            {
                var entry = $"{UninstallRegistryPath}\\{name}";
                var location = RegistryHelper.GetLocalMachineRegistryString(entry, RegistryKeys.InstallLocation)?.TrimEnd('\\', '/');
                if (!string.IsNullOrEmpty(location) && string.Equals(location, gameInstalledPath?.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
                {
                    return new UninstallRegistryInfo(RegistryHelper.GetLocalMachineRegistryString(entry, RegistryKeys.DisplayName), BinaryType.AnyCpu, null,
                        RegistryHelper.GetLocalMachineRegistryString(entry, RegistryKeys.DisplayIcon), RegistryHelper.GetLocalMachineRegistryString(entry, RegistryKeys.UninstallString));
                }
            }

            return null;
        }

        // Nothing in the build calls the members below yet: unsupported.
        public UninstallRegistryInfo GetUnsupportedUninstallRegistryInfo(string gameInstalledPath) => throw new NotSupportedException();

        public void BackupGameUninstallInfos(GameUninstallInfo gameUninstallInfo) => throw new NotSupportedException();

        public GameUninstallInfo GetBackupGameUninstallInfo(string gameId) => throw new NotSupportedException();

        public void CreateUninstallRegistry(string gameId) => throw new NotSupportedException();
    }
}

using System;
using System.IO;
using Formula.Core.Helpers;
using ZalvoMex.Services.Game.Keys;
using System.Threading.Tasks;
using Formula.Data.Models;
using Formula.Services.Log.Extensions;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.UpdateSystem;
using System.Windows;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 정보 서비스
    /// </summary>
    public class GameInfoService : IGameInfoService
    {
        /// <summary>
        /// 64비트 게임 기본 경로
        /// </summary>
        private const string Game64BitClientDefaultPath = @"bin64\Client.exe";

        /// <summary>
        /// 64비트 게임 최소 요구 메모리
        /// </summary>
        private const ulong Game64BitMinimumRequiredMemory = 4UL * 1024 * 1024 * 1024;

        /// <summary>
        /// 업데이트 정보 확인자
        /// </summary>
        private readonly IUpdateInfoChecker _updateInfoChecker;
        /// <summary>
        /// 메모리를 사용할 노드가 있는지 체크하는 변수
        /// </summary>
        private static readonly bool hasNumaNode;

        public GameInfoService(IUpdateInfoChecker updateInfoChecker)
        {
            _updateInfoChecker = updateInfoChecker;
        }

        /// <summary>
        /// The client in the game's folder: the file named, else the 64-bit client.
        /// </summary>
        public string GetGameClientPath(Formula.Data.Models.Game game, string exeFileName) =>
            Path.Combine(game.InstallPath, (string.IsNullOrEmpty(exeFileName) ? Game64BitClientDefaultPath : exeFileName).Replace('\\', Path.DirectorySeparatorChar));

        /// <summary>
        /// The game's folder is the one its uninstall entry names; a game with none is not installed.
        /// </summary>
        public Task UpdateGameInfoAsync(Formula.Data.Models.Game game)
        {
            game.InstallPath = RegistryHelper.GetLocalMachineRegistryString($"{GameUninstallRegistryService.UninstallRegistryPath}\\{game.GameId}", RegistryKeys.InstalledPath);
            return Task.CompletedTask;
        }
    }
}

/*
 * Implements IGameSettingStorageService, holding the file storage service and game checker passed
 * to its constructor. Its four members get and set the new-benchmark and new-game-build flags of a
 * game pod. Each throws NotSupportedException synchronously, so no flag is read or written through
 * this class.
 */
using System;
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Models;
using Formula.Storage;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    public class GameSettingStorageService : IGameSettingStorageService
    {
        private readonly IFileStorageService _fileStorageService;
        private readonly IGameChecker _gameChecker;

        public GameSettingStorageService(IFileStorageService fileStorageService, IGameChecker gameChecker)
        {
            _fileStorageService = fileStorageService;
            _gameChecker = gameChecker;
        }

        // Nothing in the build calls these yet: unsupported.
        public bool GetIsNewBenchmark(GamePods gamePod) => throw new NotSupportedException();

        public bool GetIsNewGameBuild(GamePods gamePod) => throw new NotSupportedException();

        public void SetIsNewBenchmark(GamePods gamePod) => throw new NotSupportedException();

        public void SetIsNewGameBuild(GamePods gamePod) => throw new NotSupportedException();
    }
}

using System;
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

        // Nothing in the build calls these yet: unsupported.
        public string GetGameClientPath(Formula.Data.Models.Game game, string exeFileName) => throw new NotSupportedException();

        public Task UpdateGameInfoAsync(Formula.Data.Models.Game game) => throw new NotSupportedException();
    }
}

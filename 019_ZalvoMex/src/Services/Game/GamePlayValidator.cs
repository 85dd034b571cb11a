using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 플레이 검증자
    /// </summary>
    public class GamePlayValidator : IGamePlayValidator
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        /// <summary>
        /// 업데이트 정보 확인자
        /// </summary>
        private readonly IUpdateInfoChecker _updateInfoChecker;

        public GamePlayValidator(ILogHandler logHandler, IPurpleDataManager purpleDataManager, IUpdateInfoChecker updateInfoChecker)
        {
            _logHandler = logHandler;
            _purpleDataManager = purpleDataManager;
            _updateInfoChecker = updateInfoChecker;
        }

        /// <summary>
        /// Every file the update server lists matches in the game's folder.
        /// </summary>
        public Task<bool> GetIsValidFilesAsync(string gameId) => _updateInfoChecker.ValidFilesHashAsync(_purpleDataManager.GetGame(gameId));

        // The game data this validator reads holds no roles or app id (the game configs name them,
        // and the validator holds none): unsupported.
        public Task<bool> HasGameMaintenanceRolesAsync(string gameId) => throw new NotSupportedException();

        public Task<bool> HasTestRoleAsync(string appId, params MyRoles[] roles) => throw new NotSupportedException();
    }
}

using System;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.UpdateSystem;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 서비스 핵심 상태 제공자 클래스
    /// </summary>
    public class GameServiceStatusCoreProvider : GameServiceStatusProviderBase, IGameServiceStatusCoreProvider
    {
        /// <summary>
        /// 게임 검출자
        /// </summary>
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// 게임 정보 서비스
        /// </summary>
        private readonly IGameInfoService _gameInfoService;
        /// <summary>
        /// 게임 플레이 검증자
        /// </summary>
        private readonly IGamePlayValidator _gamePlayValidator;
        /// <summary>
        /// 점검 핸들러
        /// </summary>
        private readonly IMaintenanceHandler _maintenanceHandler;
        /// <summary>
        /// Purple 데이터 관리자
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;
        /// <summary>
        /// 자가 업데이트 컨텍스트
        /// </summary>
        private readonly SelfUpdateContext _selfUpdateContext;

        public GameServiceStatusCoreProvider(ILogHandler logHandler, IGameChecker gameChecker, IGameInfoService gameInfoService, IGamePlayValidator gamePlayValidator,
            IMaintenanceHandler maintenanceHandler, IPurpleDataManager purpleDataManager, SelfUpdateContext selfUpdateContext)
            : base(logHandler)
        {
            _gameChecker = gameChecker;
            _gameInfoService = gameInfoService;
            _gamePlayValidator = gamePlayValidator;
            _maintenanceHandler = maintenanceHandler;
            _purpleDataManager = purpleDataManager;
            _selfUpdateContext = selfUpdateContext;
        }

        /// <summary>
        /// A game not installed is installable; an installed one is updatable while its version is
        /// behind the update server's, else playable.
        /// </summary>
        public async Task<GameServiceStatus> GetAsync(string gameId) =>
            !_gameChecker.CheckInstallation(gameId) ? GameServiceStatus.Installable
            : await _gameChecker.NeedsUpdateAsync(gameId).ConfigureAwait(false) ? GameServiceStatus.Updatable : GameServiceStatus.Playable;

        // Nothing in the build calls this yet: unsupported.

        public Task<bool> IsMaintenanceAsync(string gameId) => throw new NotSupportedException();
    }
}

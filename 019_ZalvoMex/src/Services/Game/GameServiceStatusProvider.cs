using System;
using System.Threading.Tasks;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Properties;
using ZalvoMex.Services.Install;
using ZalvoMex.Services.UpdateCenter;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 서비스 상태 제공자 클래스
    /// </summary>
    public class GameServiceStatusProvider : GameServiceStatusProviderBase, IGameServiceStatusProvider
    {
        /// <summary>
        /// 게임 플레이 검증자
        /// </summary>
        private readonly IGamePlayValidator _gamePlayValidator;

        /// <summary>
        /// 게임 서비스 상태 핵심 제공자
        /// </summary>
        private readonly IGameServiceStatusCoreProvider _gameServiceStatusCoreProvider;
        /// <summary>
        /// 진행 컨텍스트 관리자
        /// </summary>
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// 자가 업데이트 컨텍스트
        /// </summary>
        private readonly SelfUpdateContext _selfUpdateContext;
        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;
        /// <summary>
        /// 점검 핸들러
        /// </summary>
        private readonly IMaintenanceHandler _maintenanceHandler;
        /// <summary>
        /// 예약 설치 서비스
        /// </summary>
        private readonly IReservedInstallationService _reservedInstallationService;

        public GameServiceStatusProvider(ILogHandler logHandler, IGamePlayValidator gamePlayValidator, IGameServiceStatusCoreProvider gameServiceStatusCoreProvider,
            IProgressContextManager progressContextManager, SelfUpdateContext selfUpdateContext, IGameUserContext gameUserContext,
            IMaintenanceHandler maintenanceHandler, IReservedInstallationService reservedInstallationService)
            : base(logHandler)
        {
            _gamePlayValidator = gamePlayValidator;
            _gameServiceStatusCoreProvider = gameServiceStatusCoreProvider;
            _progressContextManager = progressContextManager;
            _selfUpdateContext = selfUpdateContext;
            _gameUserContext = gameUserContext;
            _maintenanceHandler = maintenanceHandler;
            _reservedInstallationService = reservedInstallationService;
        }

        /// <summary>
        /// The status the game's installation and version give, with the play status it has.
        /// </summary>
        public async Task<GameServiceStatusInfo> GetStatusInfoAsync(string gameId, GameUser gameUser = null, bool ignoreWorkingStatus = false,
            bool ignorePlayingStatus = false, GameServiceStatus? ignoreCheckingStatus = null) =>
            new GameServiceStatusInfo(await _gameServiceStatusCoreProvider.GetAsync(gameId).ConfigureAwait(false), _progressContextManager.Get(gameId).PlayStatus);

        // Nothing in the build calls these yet: unsupported.
        public GameServiceStatus GetStatusOnLevelUpdate(string gameId, GameUser gameUser, GameServiceStatus gameServiceStatus) => throw new NotSupportedException();

        public GameServiceStatusInfo GetContextStatusInfo(string gameId) => throw new NotSupportedException();

        public GameServiceStatusInfo GetGameUserStatusInfo(string gameId, GameUser gameUser = null) => throw new NotSupportedException();

        public Task<bool> IsMaintenanceAsync(string gameId) => throw new NotSupportedException();
    }
}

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

    }
}

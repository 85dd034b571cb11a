using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.UpdateSystem;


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
    }
}

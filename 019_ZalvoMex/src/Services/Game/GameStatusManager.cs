using Formula.Data;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Presenters;
using ZalvoMex.Services.UpdateCenter;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 상태 관리자 클래스
    /// </summary>
    public class GameStatusManager : IGameStatusManager
    {
        /// <summary>
        /// 게임 서비스 상태 제공자
        /// </summary>
        private readonly IGameServiceStatusProvider _gameServiceStatusProvider;
        /// <summary>
        /// 게임 사용자 상태 핸들러
        /// </summary>
        private readonly IGameUserStateHandler _gameUserStateHandler;
        /// <summary>
        /// 진행 컨텍스트 관리자
        /// </summary>
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// 자가 업데이트 컨텍스트
        /// </summary>
        private readonly SelfUpdateContext _selfUpdateContext;
        /// <summary>
        /// 프리젠터 서비스 제공자
        /// </summary>
        private readonly IPresenterServiceProvider _presenterServiceProvider;
        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;
        /// <summary>
        /// 게임 상태 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;


        /// <summary>
        /// 게임 작업 매니저
        /// </summary>
        private readonly GameTaskManager _gameTaskManager;
    }
}

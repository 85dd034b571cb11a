using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 업데이트 가능 서비스
    /// </summary>
    public class GameUpdatableService : IGameUpdatableService
    {
        /// <summary>
        /// 게임 확인자
        /// </summary>
        private readonly IGameChecker _gameChecker;
        /// <summary>
        /// 게임 플레이 매니저
        /// </summary>
        private readonly IGamePlayManager _gamePlayManager;
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Purple 게임 정보 서비스
        /// </summary>
        private readonly IMyGameService _myGameService;
        /// <summary>
        /// 네비게이션 뷰 컨텍스트
        /// </summary>
        private readonly INavigationViewContext _navigationViewContext;
        /// <summary>
        /// 진행 컨텍스트 관리자
        /// </summary>
        private readonly IProgressContextManager _progressContextManager;
        /// <summary>
        /// Purple 데이터 매니저
        /// </summary>
        private readonly IPurpleDataManager _purpleDataManager;

        public GameUpdatableService(IGameChecker gameChecker, IGamePlayManager gamePlayManager, ILogHandler logHandler, IMyGameService myGameService,
            INavigationViewContext navigationViewContext, IProgressContextManager progressContextManager, IPurpleDataManager purpleDataManager)
        {
            _gameChecker = gameChecker;
            _gamePlayManager = gamePlayManager;
            _logHandler = logHandler;
            _myGameService = myGameService;
            _navigationViewContext = navigationViewContext;
            _progressContextManager = progressContextManager;
            _purpleDataManager = purpleDataManager;
        }

        // No auto-update setting is read anywhere in the build, and nothing checks a config's
        // status through here yet: unsupported.
        public IEnumerable<string> GetAutoUpdateGames() => throw new NotSupportedException();

        public Task<GameServiceStatus> GetGameCheckableStatusAsync(IGameConfig gameConfig) => throw new NotSupportedException();

        /// <summary>
        /// The games whose status says an update is needed.
        /// </summary>
        public IEnumerable<string> GetUpdateRequiredGames() =>
            _progressContextManager.GetAll().Where(x => x.GameServiceStatus == GameServiceStatus.Updatable).Select(x => x.GameId).ToList();
    }
}
